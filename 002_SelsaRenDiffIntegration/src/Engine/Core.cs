using System;
using System.Collections.Generic;
using SelsaRen.Common.Activation;
using SelsaRen.Diff.Engine.Db;
using DiffOptions = SelsaRen.Diff.Engine.Options.Options;

namespace SelsaRen.Diff.Engine
{
    /// <summary>The schema compare's state: its activation and the project being edited.</summary>
    public static class Core
    {
        private static Diff2013ActivationManager s_activationManager;

        public static Diff2013ActivationManager DiffActivationManager
        {
            get
            {
                if (s_activationManager == null)
                    s_activationManager = new Diff2013ActivationManager("SelsaRen Diff");
                return s_activationManager;
            }
            internal set { s_activationManager = value; }
        }

        public static Diff2013ActivationManager GetActivationManagerInstance()
        {
            return DiffActivationManager;
        }

        public static CoreProject TempProject { get; set; }

        public static CoreProject NewProject()
        {
            return new CoreProject();
        }

        /// <summary>A live database can be compared in every edition; the other data sources need Diff Pro.</summary>
        public static bool IsSupportedDatasourceType(DiffDataSourceType type)
        {
            return type == DiffDataSourceType.LiveDb || DiffActivationManager.IsPro;
        }
    }

    public static class Config
    {
        /// <summary>Makes the manager the one that the engine asks which edition runs.</summary>
        public static void ConfigureActivation(Diff2013ActivationManager manager)
        {
            Core.DiffActivationManager = manager;
        }
    }

    /// <summary>A schema comparison: the two data sources, the options and the script folder maps.</summary>
    public class CoreProject
    {
        /// <summary>A new project starts from the default options.</summary>
        public CoreProject()
        {
            Database1 = new DiffDatabase();
            Database2 = new DiffDatabase();
            Options = new DiffOptions();
            Options.OptionsFromXml(DiffOptions.DefaultOptions.OptionsToXml());
            MapDbTypeToFileName1 = new DbTypeToFileNameMap(DiffOptions.MapDbTypeToFileName);
            MapDbTypeToFileName2 = new DbTypeToFileNameMap(DiffOptions.MapDbTypeToFileName);
        }

        public DiffDatabase Database1 { get; private set; }
        public DiffDatabase Database2 { get; private set; }
        public DiffOptions Options { get; private set; }
        public DbTypeToFileNameMap MapDbTypeToFileName1 { get; set; }
        public DbTypeToFileNameMap MapDbTypeToFileName2 { get; set; }
    }

    /// <summary>The kinds of schema object.</summary>
    public enum SqlObjClass
    {
        Table, View, StoredProcedure, Function, Trigger, Default, Rule, UserDefinedType, User, Role,
        Schema, Synonym, Assembly, XmlSchemaCollection, UserDefinedTableType, Sequence
    }

    /// <summary>The kinds of schema object each SQL Server version has, beyond those of the one before.</summary>
    public static class DiffBaseClass
    {
        public static readonly SqlObjClass[] SQL2000Classes = { SqlObjClass.Table, SqlObjClass.View, SqlObjClass.StoredProcedure, SqlObjClass.Function, SqlObjClass.Trigger, SqlObjClass.Default, SqlObjClass.Rule, SqlObjClass.UserDefinedType, SqlObjClass.User, SqlObjClass.Role };
        public static readonly SqlObjClass[] SQL2005Classes = { SqlObjClass.Schema, SqlObjClass.Synonym, SqlObjClass.Assembly, SqlObjClass.XmlSchemaCollection };
        public static readonly SqlObjClass[] SQL2008Classes = { SqlObjClass.UserDefinedTableType };
        public static readonly SqlObjClass[] SQL2012Classes = { SqlObjClass.Sequence };
    }

    /// <summary>The folder of a script folder that holds each kind of object.</summary>
    public class DbTypeToFileNameMap : Dictionary<SqlObjClass, string>
    {
        public DbTypeToFileNameMap()
        {
        }

        public DbTypeToFileNameMap(DbTypeToFileNameMap map)
        {
            InitFrom(map);
        }

        public void InitFrom(DbTypeToFileNameMap map)
        {
            Clear();
            foreach (KeyValuePair<SqlObjClass, string> pair in map)
                this[pair.Key] = pair.Value;
        }
    }
}
