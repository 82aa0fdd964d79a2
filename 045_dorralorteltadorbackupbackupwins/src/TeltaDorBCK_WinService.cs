/*
 * Runs a backup service as a Windows service and supplies the installer that registers it. On
 * start, the service class creates a TeltaDorBCKServiceImpl and calls startService, logging any
 * exception. On stop, it calls stopService on that same instance if one was created. The installer
 * registers the service under the LocalSystem account with automatic start. It also has a helper
 * that can make the service depend on a MySQL service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using dorralor.teltador.backup.service;
using renvavan.dblayer.config;
using Microsoft.Win32;

namespace dorralor.teltador.backup.backup.winservice{
        public class TeltaDorBCK_WinService : ServiceBase
        {
            /// <summary>
            /// Set by OnStart so that OnStop can stop the same instance. It stays null if the
            /// constructor threw, and OnStop then does nothing.
            /// </summary>
            public TeltaDorBCKServiceImpl service = null;
            private static string logID = "TeltaDorBCK_WinService";
            /// <summary>
            /// Shared logger fetched with logID. OnStart writes startup failures to it.
            /// </summary>
            private renvavan.teltador.global.log.Log log = renvavan.teltador.global.log.Log.getInstance(logID);
            /// <summary> 
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            public TeltaDorBCK_WinService()
            {
                // Makes sure the conf folder exists under the startup directory before any service
                // instance is built.
                if (!Directory.Exists(Application.StartupPath + @"\conf\"))
                {
                    Directory.CreateDirectory(Application.StartupPath + @"\conf\");
                }
                InitializeComponent();
            }
 
            protected override void OnStart(string[] args)
            {
                try
                {
                    service = new TeltaDorBCKServiceImpl();
                    service.startService();

                }
                catch (Exception ex)
                {
                    // The exception is logged with its message and stack trace but not rethrown.
                    // OnStart therefore returns normally and the service is reported as started
                    // even though the backup work failed.
                    log.writeError(ex.Message + ex.StackTrace, "TeltaDorBCK_WinService - onStart",logID);
                }
            }
            protected override void OnStop()
            {
                if (this.service != null)
                {
                    this.service.stopService();
                }
            }
            /// <summary>
            /// Starts an instance like OnStart does, but holds it only in a local variable, so
            /// OnStop never reaches it. Any exception is discarded without logging.
            /// </summary>
            public void OnStartDebug()
            {                
                try
                {
                    TeltaDorBCKServiceImpl service = new TeltaDorBCKServiceImpl();
                    service.startService();

                }
                catch (Exception)
                {
                }
            }
            public void OnStopDebug()
            {
            }

            /// <summary> 
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }


            private void InitializeComponent()
            {
                
                components = new System.ComponentModel.Container();
            }
        }
    }

namespace dorralor.teltador.backup.backup.winservice
{
       /// <summary>
       /// Marks this installer to be run by installation tools such as installutil.
       /// </summary>
       [RunInstaller(true)]
        public class ProjectInstaller : Installer
        {    /// <summary> 
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components = null;
            /// <summary>
            /// Set to LocalSystem in InitializeComponent, so no username or password is stored.
            /// </summary>
            private ServiceProcessInstaller serviceProcessInstaller1;
            private ServiceInstaller serviceInstaller1;


            public ProjectInstaller()
            {
                InitializeComponent();
            }
            /// <summary>
            /// Picks a MySQL service for serviceInstaller1 to depend on. An exact case-insensitive
            /// match on "MySQL" wins and stores the literal "MySQL". Otherwise the last enumerated
            /// name starting with "MySQL" is used: with "MySQL57" then "MySQL80", the dependency
            /// becomes "MySQL80". If nothing matches, or enumeration throws, ServicesDependedOn is
            /// left unchanged.
            /// </summary>
            private void initDependency()
            {
                try
                {          
                    string mySQLservice="";
                    ServiceController[] myServices = ServiceController.GetServices();
                    foreach (ServiceController service in myServices)
                    {
                          if (service.ServiceName.Equals("MySQL", StringComparison.InvariantCultureIgnoreCase))
                        {
                            mySQLservice = "MySQL";
                        }
                    }
                    if (mySQLservice != "")
                    {
                        serviceInstaller1.ServicesDependedOn = new string[] { mySQLservice };
                    }
                    else
                    {
                        // Reached only when no exact match exists. This loop overwrites on every
                        // prefix match rather than stopping at the first one.
                        foreach (ServiceController service in myServices)
                        {
                            if (service.ServiceName.StartsWith("MySQL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                mySQLservice = service.ServiceName;
                            }
                        }
                        if (mySQLservice != "")
                        {
                            serviceInstaller1.ServicesDependedOn = new string[] { mySQLservice };
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            /// <summary> 
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        #region Codice generato da Progettazione componenti

            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.serviceProcessInstaller1 = new ServiceProcessInstaller();
                this.serviceInstaller1 = new ServiceInstaller();

                //Item 1
                this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
                this.serviceProcessInstaller1.Password = null;
                this.serviceProcessInstaller1.Username = null;

                //Item 2
                this.serviceInstaller1.Description = "Servizio di Backup TeltaDorBCK_WinService";
                this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
                
                this.serviceInstaller1.DisplayName = "TeltaDorBCK_WinService";
                this.serviceInstaller1.ServiceName = "TeltaDorBCK_WinService"; 

                // Installers Collection
                this.Installers.AddRange(new System.Configuration.Install.Installer[] { serviceProcessInstaller1, serviceInstaller1});
            }

        #endregion

        }
}
