using System;
using SelsaRen.Log.Debugging.Logging;
using SelsaRen.Log;
using SelsaRen.Log.Exceptions;
using SelsaRen.Engine;
using SelsaRen.Log.OfflineDB.Recipes;
using SelsaRen.Log.Recipes;
using System.Collections.Generic;

namespace SelsaRen.Log
{
    /// <summary>
    /// Encapsulates SelsaRen Recover at the "Core" level.  It is analogous
    /// to a class factory, with the exception that it can also return singletons
    /// as well.
    /// </summary>
    internal sealed partial class CoreEngineer
    {
        /// <summary>
        /// Create a new <see cref="ServerSideComponentsManager"/> that can be used to install
        /// or uninstall SelsaRen Recover components on a given SQL Server instance.
        /// </summary>
        /// <param name="db">
        /// A <see cref="Database"/> reference that identifies a database.
        /// This database will be used to connect to a SQL Server instance
        /// and install, uninstall, or validate the installation of the SelsaRen Recover
        /// server-side components.
        /// </param>
        /// <returns>The created <see cref="ServerSideComponentsManager"/>.</returns>
        public static ServerSideComponentsManager CreateServerSideComponentsManager(Database db)
        {
            // Each call builds a separate manager; nothing is cached or shared between calls.
            return new ServerSideComponentsManager(db);
        }

        /// <summary>
        /// Create a new <see cref="SelsaRen.Activation.ActivationManager"/> that can
        /// be used to activate SelsaRen Recover.
        /// </summary>
        /// <param name="db"> A <see cref="Database"/> reference that identifies the database that
        /// contains the SelsaRen Recover server-side components.</param>
        /// <returns>The created <see cref="SelsaRen.Activation.ActivationManager"/>.</returns>
        public static Activation.ActivationManager CreateActivationManager(Database db)
        {
            // The product type is read from CoreConfig on every call, so a change in that
            // configuration applies to managers created afterwards.
            return EngineActivationManager.CreateActivationManager(db, CoreConfig.GetActivationProductType());
        }

        /// <summary>
        /// Create an instance of <see cref="CoreRecoveryWizard"/> that can be used to add
        /// new OfflineDB recipe or to open existing one.
        /// </summary>
        /// <param name="database">
        /// A <see cref="Database"/> reference that identifies a database to which
        /// the recipe will apply. This parameter can be a null reference if the
        /// intent is to examine an existing recipe from Xml or from file.
        /// </param>
        /// <returns>
        /// An instance of <see cref="CoreRecoveryWizard"/>.
        /// </returns>
        public static CoreRecoveryWizard CreateRecoveryWizard(Database database)
        {
            // The database is passed on as given, including null, which is allowed when only an
            // existing recipe from Xml or a file will be examined.
            return new CoreRecoveryWizard(database);
        }

        /// <summary>
        /// Creates a <see cref="BackupSource"/> instance that holds collection of backup files.
        /// </summary>
        /// <param name="backupFiles">Backup files</param>
        public static SelsaRen.Engine.IBackupSource CreateBackupSource(IEnumerable<string> backupFiles)
        {
            // The sequence is handed over as is, so a caller that later changes its own collection
            // may affect what the source sees.
            return new BackupSource(backupFiles);
        }

        /// <summary>
        /// Creates a <see cref="BackupSource"/> instance that holds a backup file.
        /// </summary>
        /// <param name="backupFile">Backup file</param>
        /// <returns>Backup source</returns>
        public static SelsaRen.Engine.IBackupSource CreateBackupSource(String backupFile)
        {
            // A null backupFile is not rejected here: it becomes a one-element list holding null.
            List<string> files = new List<string>();
            files.Add(backupFile);

            // The read-only wrapper keeps the backup source from adding to or removing from the
            // list.
            return new BackupSource(files.AsReadOnly());
        }

        /// <summary>
        /// Create an offline database with specified backups.  The source for the OfflineDB
        /// will be the log files from the specified database (an instance of
        /// <see cref="OfflineDatabase"/>).
        /// </summary>
        /// <param name="db">The <see cref="Database"/> that will be the log file source.</param>
        /// <param name="backups">The backups to include in the recipe (also to construct the offline databases).</param>
        /// <returns>An <see cref="OfflineDatabase"/>.</returns>
        public static OfflineDatabase CreateOfflineDatabase(Database db, IEnumerable<SelsaRen.Engine.IBackup> backups)
        {
            // The backups and the log files of db together define the offline database.
            return OfflineDatabase.CreateOfflineDatabase(db, backups);
        }

        /// <summary>
        /// Create an offline database.  The source for the OfflineDB
        /// will be the specified transaction log files.
        /// </summary>
        /// <param name="db">
        /// The <see cref="Database"/> that will be the source instance for the OfflineDB.
        /// </param>
        /// <param name="sources">
        /// The <see cref="SourceProperties">sources</see> that inform the recovery process where the log
        /// files that will be operated upon are actually located.
        /// </param>
        /// <returns>An <see cref="OfflineDatabase"/>.</returns>
        public static OfflineDatabase CreateOfflineDatabase(Database db, IEnumerable<SourceProperties> sources)
        {
            // Here the log files come from the given sources rather than from db.
            return OfflineDatabase.CreateOfflineDatabase(db, sources);
        }

        /// <summary>
        /// Create an offline database with specified backups.  The source for the OfflineDB
        /// will be the specified transaction log files. The target instance
        /// will be determined by using
        /// <see cref="CoreConfig.GetDefaultTargetInstanceName"/>. If this instance is not
        /// a local instance, the user will need to supply a target path for the
        /// recovery databases.
        /// </summary>
        /// <param name="sources">The <see cref="SourceProperties">sources</see> that identify the
        /// log files to be used as the source for the OfflineDB.</param>
        /// <returns>An <see cref="OfflineDatabase"/>.</returns>
        public static OfflineDatabase CreateOfflineDatabase(IEnumerable<SourceProperties> sources)
        {
            // With no Database, the target instance is resolved from
            // CoreConfig.GetDefaultTargetInstanceName.
            return OfflineDatabase.CreateOfflineDatabase(sources);
        }

        /// <summary>
        /// Create an offline database with specified backups.  The source for the OfflineDB
        /// will be the specified transaction log files. The target instance
        /// will be determined by using
        /// <see cref="CoreConfig.GetDefaultTargetInstanceName"/>. If this instance is not
        /// a local instance, the user will need to supply a target path for the
        /// recovery databases.
        /// </summary>
        /// <param name="backups">The <see cref="SelsaRen.Engine.IBackup"/>s that will be the
        /// source for the OfflineDB.</param>
        /// <returns>An <see cref="OfflineDatabase"/>.</returns>
        public static OfflineDatabase CreateOfflineDatabase(IEnumerable<SelsaRen.Engine.IBackup> backups)
        {
            return OfflineDatabase.CreateOfflineDatabase(backups);
        }

        /// <summary>
        /// Create an offline database with specified backup.  The source for the OfflineDB
        /// will be the specified transaction log files. The target instance
        /// will be determined by using
        /// <see cref="CoreConfig.GetDefaultTargetInstanceName"/>. If this instance is not
        /// a local instance, the user will need to supply a target path for the
        /// recovery databases.
        /// </summary>
        /// <param name="backups">
        /// The back up that will be the source for the OfflineDB.
        /// </param>
        /// <returns>
        /// An <see cref="OfflineDatabase"/>.
        /// </returns>
        public static OfflineDatabase CreateOfflineDatabase(SelsaRen.Engine.IBackup backups)
        {
            // A null backup is wrapped too, giving a one-element list that holds null.
            List<SelsaRen.Engine.IBackup> list = new List<SelsaRen.Engine.IBackup>();
            list.Add(backups);

            // This resolves to the IEnumerable of IBackup overload, not the Database one, so the
            // default target instance applies.
            return CreateOfflineDatabase(list.AsReadOnly());
        }
        #region Legacy
        /// <summary>
        /// Create OfflineDatabase instance
        /// </summary>
        [Obsolete("This method is obsolete. Use the CreateOfflineDatabase method instead.")]
        public static OfflineDatabase CreateOfflineDBRecipe(Database db,
                                                            ICollection<IBackup> backups)
        {
            // The legacy overloads accept only ICollection and forward to the same OfflineDatabase
            // factory as the current ones.
            return OfflineDatabase.CreateOfflineDatabase(db, backups);
        }

        /// <summary>
        /// Create OfflineDatabase instance
        /// </summary>
        [Obsolete("This method is obsolete. Use the CreateOfflineDatabase method instead.")]
        public static OfflineDatabase CreateOfflineDBRecipe(ICollection<SourceProperties> sources)
        {
            return OfflineDatabase.CreateOfflineDatabase(sources);
        }

        /// <summary>
        /// Create OfflineDatabase instance
        /// </summary>
        [Obsolete("This method is obsolete. Use the CreateOfflineDatabase method instead.")]
        public static OfflineDatabase CreateOfflineDBRecipe(ICollection<IBackup> backups)
        {
            return OfflineDatabase.CreateOfflineDatabase(backups);
        }

        /// <summary>
        /// Create OfflineDatabase instance
        /// </summary>
        [Obsolete("This method is obsolete. Use the CreateOfflineDatabase method instead.")]
        public static OfflineDatabase CreateOfflineDBRecipe(IBackup backups)
        {
            // Arrays implement ICollection, so this goes through the ICollection legacy overload
            // above.
            return CreateOfflineDBRecipe(new IBackup[] { backups });
        }
        #endregion

        #region Logger

        /// <summary>
        /// Obsolete! Use <see cref="SelsaRen.Log.Debugging.Logging.Logger">Logger</see> class instead of it.
        /// </summary>
        [Obsolete("This property is now obsolete and will be removed in future versions of API. Use SelsaRen.Common.Logging.Logger class instead of it.")]
        public static CoreLogger Log
        {
            // Every call returns the same shared CoreLogger instance.
            get { return s_logger; }
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so this logger already
        /// exists when InitializeLogEngine runs.
        /// </summary>
        private static CoreLogger s_logger = new CoreLogger();

        #endregion

        /// <summary>
        /// Create LogSource instance
        /// </summary>
        public static LogSource CreateLogSource(
            Database db,
            IEnumerable<SourceProperties> sources,
            IEnumerable<SelsaRen.Engine.IBackup> backups,
            LogReconstructionLevel reconstructionLevel)
        {
            // When sources is null, the database's online transaction logs are used, and db is
            // dereferenced. In that case db must be non-null or a NullReferenceException is
            // thrown.
            IEnumerable<SourceProperties> actualSources = sources ?? db.OnlineTransactionLogs;

            return new LogSource(db, actualSources, backups, reconstructionLevel);
        }

        /// <summary>
        /// Version number of the Core API
        /// </summary>
        public static string Version
        {
            // This is a fixed literal and is not read from assembly attributes, so it must be
            // changed here by hand.
            get { return "2014.04.1133"; }
        }

        /// <summary>
        /// Reference to a user interface object that will be called to interact with the
        /// user when <see cref="UserInterface.Current"/> is set to
        /// <see cref="InteractionBehavior.Interactive"/>.
        /// </summary>
        public static UserInterface UserInterfaceObject
        {
            // This is a single static slot shared by all threads, with no synchronization. It is
            // null until a caller sets it.
            get { return s_userInterfaceObject; }
            set { s_userInterfaceObject = value; }
        }

        /// <summary>
        /// Method initializes self and does nothing. Just to trigger static constructor.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Do not touch! Internal use only, as in testing only.
        /// </summary>
        internal static void UninitializeLogEngine()
        {
            // The static constructor never runs again, so nothing in this class re-initializes the
            // log engine after this reset.
            global::Module1.ResetGlobalState();
        }

        /// <summary>
        /// This runs once per AppDomain, before the first use of any static member, which is what
        /// the empty Initialize method relies on. If InitializeLogEngine throws, every later access
        /// to this type throws TypeInitializationException.
        /// </summary>
        static CoreEngineer()
        {
            InitializeLogEngine();
        }

        /// <summary>
        /// All members are static, so instances are never needed.
        /// </summary>
        private CoreEngineer()
        {
        }

        static private object                   m_monitor                    = new object();
        static private UserInterface            s_userInterfaceObject        = null;
    }
}
