/*
 * Settings panel that wraps a printable-class editor. The label is translated at construction,
 * IsChanged reports whether class updates are pending, and Commit writes them to the database.
 */
using System.Windows;
using System.Windows.Controls;

using System.Data;
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using DorraLor.FpPro.Dal_m;

namespace DorraLor.FpReport.Wpf.CC
{
    /// <summary>
    /// Interaction logic for SettingsClassesUC.xaml
    /// </summary>
    public partial class SettingsClassesUC : UserControl
    {
        public SettingsClassesUC()
        {
            InitializeComponent();
            LB_CONFIG_CLASSI_STAMPABILE.Content = FppTranslator.FppTranslatorMsg.GetValue("CONFIG_CLASSI_STAMPABILE", "");
        }

        public bool IsChanged
        {
            get
            {
                if (cfgPrintableClassUC1.LstGrpDiStampaInfoToUpdate.Count > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Uses the MySQL connection string when the configured database type is MySQL and the
        /// default one otherwise. It initializes QueryHandler with that string and the configured
        /// paths, then sends the pending list whether or not IsChanged is true.
        /// </summary>
        public void Commit()
        {
            string conn = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                conn = FPPDbConnIni.FPProMySql.ConnectionString;

            QueryHandler.InitQueryHandler(conn, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            QueryHandler.UpdateClasses(cfgPrintableClassUC1.LstGrpDiStampaInfoToUpdate);
        }
    }
}
