/*
 * Keeps process-wide engine settings in static fields that share one monitor: logging settings, an
 * intermediate files path, a message callback, a DDL processor factory and an application type.
 * Native code reports messages through RaiseOnMessageLogged, which turns the native string into a
 * .NET string and passes it to the registered handlers. SignalEngineInitialized sets a one-way
 * flag. After that, ConfigureLogging, adding a handler and a second signal all throw LogException.
 * The type initializer looks through the loaded assemblies and runs the static constructor of each
 * subclass.
 */
using System;
using System.Reflection;
using SelsaRen.Activation;
using SelsaRen.Common;

namespace SelsaRen.Log
{
    public class CoreConfig
    {
        //This class does not need a finalizer, because it does not directly own any resources which need to be cleaned up.

        //Object that is used for thread syncronization
        private static object s_monitor = new object();

        //Public events
        public delegate void MessageLoggedEventHandler(LogMessageLevel level,
                                                       string message);

        //Engine properties
        private static bool s_initialized = false;
        /// <summary>
        /// Stays null until ConfigureLogging runs, so GetLoggingConfiguration returns null before
        /// that.
        /// </summary>
        private static LoggingConfiguration s_loggingConfiguration = null;
        private static IDdlLogOperationProcessorFactory s_ddlFactory = null;
        private static string s_intermediateFilesPath = null;
        private static MessageLoggedEventHandler s_messageLoggedEventHandler = null;
        /// <summary>
        /// Nothing here assigns it, so it keeps this value unless it is changed somewhere else.
        /// GetActivationProductType throws while it is NotConfigured.
        /// </summary>
        private static ApplicationType s_applicationType = ApplicationType.NotConfigured;

        /// <summary>
        /// Runs once, before any static member is first used, so subclass initializers run before
        /// the first configuration call.
        /// </summary>
        static CoreConfig()
        {
            InitializeInheritingClasses();
        }

        /// <summary>
        /// Calling this static method forces CoreConfig's type initializer to run first.
        /// </summary>
        private static void ForceStaticInitialization()
        {
            //Don't remove, this method will ensure proper static initialization order
        }

        private static void InitializeInheritingClasses()
        {
            //Make sure that the type initializer for any classes inheriting from this is invoked

            Assembly[] domainAssemblies =
                System.AppDomain.CurrentDomain.GetAssemblies();

            // Only assemblies that are already loaded at this moment are searched. Assemblies
            // loaded later are never scanned.
            foreach (Assembly assembly in domainAssemblies)
            {
                // If GetTypes throws, for example because some types cannot be loaded, the empty
                // catch skips that whole assembly and the loop goes on.
                try
                {
                    Type[] exportedTypeArray = assembly.GetTypes();

                    foreach (Type exportedType in exportedTypeArray)
                    {
                        // IsSubclassOf returns false for CoreConfig itself, so its own initializer
                        // is not invoked again from here.
                        bool inherits = exportedType.IsSubclassOf(typeof(CoreConfig));
                        if (inherits == true &&
                            exportedType.TypeInitializer != null)
                        {
                            exportedType.TypeInitializer.Invoke(null, null);
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// A reference to this object is kept, not a copy, so changes the caller makes after
        /// ConfigureLogging are seen by the engine.
        /// </summary>
        public sealed class LoggingConfiguration
        {
            //Public members intentionally
            public bool loggingEnabled = false;
            public string logFolder;
            public string logFileName;
            public uint maximumLogSize;
            public ushort maximumNumberOfLogBackups;
            public bool useInterprocessLogger = false;
            public string additionalHeaderInfo;
            public bool logStatistics;
            public bool logInBackground;

            static LoggingConfiguration()
            {
                //Ensures proper static initialization
                CoreConfig.ForceStaticInitialization();
            }
        }

        //Helper type
        protected enum ApplicationType
        {
            NotConfigured = 0,
            SelsaRenLog = 20091216,
            SelsaRenRecover = 20091218,
            SelsaRenRestore = 20110105,
            SelsaRenBackupComponent = 20100108,
            ElneNorTests = 20120306
        }

        //Public event
        public static event MessageLoggedEventHandler OnMessageLogged
        {
            // Handlers can only be added before SignalEngineInitialized. They can be removed at
            // any time.
            add
            {
                using (Lock l = new Lock(s_monitor))
                {
                    if(s_initialized) throw new LogException("Engine is already initialized for this process.");
                    s_messageLoggedEventHandler += value;
                }
            }
            remove
            {
                using (Lock l = new Lock(s_monitor))
                {
                    s_messageLoggedEventHandler -= value;
                }
            }
        }

        public static void raise_OnMessageLogged(LogMessageLevel level,
                                                 string message)
        {
            // Handlers run while s_monitor is held, so every other locked member here waits until
            // they return.
            using (Lock l = new Lock(s_monitor))
            {
                if(s_messageLoggedEventHandler != null) s_messageLoggedEventHandler(level, message);
            }
        }

        //Public methods
        public static void ConfigureSscLessMode(bool disableSscLess)
        {
            using (Lock l = new Lock(s_monitor))
            {
                // There is no initialized check here, so this value can still be changed after the
                // engine has started.
                global::Module1.DisableSscLess = disableSscLess;
            }
        }

        public static void ConfigureIntermediateFilesPath(string intermediateFilesPath)
        {
            using (Lock l = new Lock(s_monitor))
            {
                // Like the SSC-less switch, this can be replaced or set to null after
                // initialization.
                s_intermediateFilesPath = intermediateFilesPath;
            }
        }

        //Public properties
        public static bool Initialized
        {
            get
            {
                return s_initialized;
            }
        }

        //Internal methods
        internal static void ConfigureLogging(LoggingConfiguration config)
        {
            using (Lock l = new Lock(s_monitor))
            {
                if(s_initialized) throw new LogException("Engine is already initialized for this process.");
                s_loggingConfiguration = config;
                // This writes to the caller's own object, so the caller sees useInterprocessLogger
                // become true whatever value it passed.
                s_loggingConfiguration.useInterprocessLogger = true;
            }
        }

        internal static void ThrowExceptionIfInitialized()
        {
            //No lock held here, this method is a simple wrapper
            if(s_initialized) throw new LogException("Engine is already initialized for this process.");
        }

        /// <summary>
        /// A second call throws, so there is exactly one transition from false to true.
        /// </summary>
        internal static void SignalEngineInitialized()
        {
            using (Lock l = new Lock(s_monitor))
            {
                if(s_initialized) throw new LogException("Engine is already initialized for this process.");
                s_initialized = true;
            }
        }

        /// <summary>
        /// This check is done without the lock and only avoids building a string when no handler is
        /// set. raise_OnMessageLogged checks again under the lock. The level is converted by
        /// numeric cast, and message must be a null-terminated string.
        /// </summary>
        internal unsafe static void RaiseOnMessageLogged(_LoggingLevel level, char* message)
        {
            if (s_messageLoggedEventHandler != null)
                raise_OnMessageLogged((LogMessageLevel)level, new string(message));
        }

        internal static LoggingConfiguration GetLoggingConfiguration()
        {
            return s_loggingConfiguration;
        }

        internal static string GetIntermediateFilesPath()
        {
            return s_intermediateFilesPath;
        }

        /// <summary>
        /// For example, with s_applicationType set to SelsaRenRecover, the switch returns
        /// RECOVER_L.
        /// </summary>
        internal static SelsaRenProducts GetActivationProductType()
        {
            ApplicationType appType = s_applicationType;
            // Only Log, Recover and Restore map to a product. BackupComponent and ElneNorTests
            // reach the default case and throw.
            switch (appType)
            {
                case ApplicationType.NotConfigured:
                    throw new LogException("Cannot initialize activation, application type not set.");
                case ApplicationType.SelsaRenLog:
                    return SelsaRenProducts.LOG_L;
                case ApplicationType.SelsaRenRecover:
                    return SelsaRenProducts.RECOVER_L;
                case ApplicationType.SelsaRenRestore:
                    return SelsaRenProducts.RESTORE_L;
                default:
                    throw new LogException("Application type doesn't support local activation.");
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "renaming")]
        internal static bool MessageLoggedHandlerIsSet
        {
            get
            {
                return s_messageLoggedEventHandler != null;
            }
        }

        /// <summary>
        /// Reads the same field as DdlProcessorFactory, so it returns null until a subclass sets
        /// it.
        /// </summary>
        internal static IDdlLogOperationProcessorFactory GetDdlProcessorFactory()
        {
            return s_ddlFactory;
        }

        //Needs to be protected for proper initialization
        protected static IDdlLogOperationProcessorFactory DdlProcessorFactory
        {
            get
            {
                return s_ddlFactory;
            }
            // Not locked and not checked against s_initialized, unlike the other setters.
            set
            {
                s_ddlFactory = value;
            }
        }
    }
}
