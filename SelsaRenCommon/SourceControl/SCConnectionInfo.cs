/*
 * Holds the settings for reaching a source control repository behind the ISCConnectionInfo
 * interface. Init copies every setting from another instance, and IsConnectionEqual compares two
 * sets by their ConnectionString summary plus IsNative, so settings left out of that summary do
 * not affect equality.
 */
using System;

namespace SelsaRen.Common.SourceControl
{
    /// <summary>The settings of a connection to a source control repository.</summary>
    public interface ISCConnectionInfo
    {
        string SourceControlType { get; set; }
        string Server { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string Repository { get; set; }
        string ProjectPath { get; set; }
        string Label { get; set; }
        string AuxProjectPath { get; set; }
        string ConnectionString { get; }
        bool IsNative { get; set; }
        bool StoreEncryptedPassword { get; set; }
        string WorkingFolder { get; set; }
    }

    public class SCConnectionInfo : ISCConnectionInfo
    {
        public SCConnectionInfo()
        {
            // New settings start as native; every other setting is null or false.
            IsNative = true;
        }

        public string SourceControlType { get; set; }
        public string Server { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Repository { get; set; }
        public string ProjectPath { get; set; }
        public string Label { get; set; }
        public string AuxProjectPath { get; set; }
        public bool IsNative { get; set; }
        public bool StoreEncryptedPassword { get; set; }
        public string WorkingFolder { get; set; }

        /// <summary>Type, server, repository, project and label, without the password.</summary>
        public string ConnectionString
        {
            // Password, AuxProjectPath, WorkingFolder and StoreEncryptedPassword are not in this
            // string; a null value appears as empty after its key.
            get { return string.Format("Type={0};Server={1};User={2};Repository={3};Project={4};Label={5}", SourceControlType, Server, UserName, Repository, ProjectPath, Label); }
        }

        /// <summary>
        /// Copies all eleven settings, the password as stored; info must not be null.
        /// </summary>
        public void Init(ISCConnectionInfo info)
        {
            SourceControlType = info.SourceControlType;
            Server = info.Server;
            UserName = info.UserName;
            Password = info.Password;
            Repository = info.Repository;
            ProjectPath = info.ProjectPath;
            Label = info.Label;
            AuxProjectPath = info.AuxProjectPath;
            IsNative = info.IsNative;
            StoreEncryptedPassword = info.StoreEncryptedPassword;
            WorkingFolder = info.WorkingFolder;
        }

        /// <summary>Whether both name the same repository, project and label as the same user.</summary>
        public bool IsConnectionEqual(ISCConnectionInfo info)
        {
            // Type and server are compared too, through the string; info's own ConnectionString is
            // used, so a null info gives false.
            return info != null && ConnectionString == info.ConnectionString && IsNative == info.IsNative;
        }
    }

    /// <summary>A source control operation failed.</summary>
    public class SourceControlErrorException : Exception
    {
        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public SourceControlErrorException(string message) : base(message)
        {
        }
    }
}
