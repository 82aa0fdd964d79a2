/*
 * Maps a numeric key version to the edition title shown by the application, and declares native
 * entry points bound by name from FppDBUtils.dll. VersionKey returns 0 as written, and passing 0
 * to TitoloAp shows a missing-key message and ends the process. The two static fields are shared
 * process-wide state that this file declares but never writes.
 */
using System;
using System.Windows.Forms;
using FPOffer.Utility;
using FPOffer.Translator;

namespace FPOffer.HardLockUtility
{
	///<summary>
	///	Classe di gestione delle routine hardlock
	///</summary>
	public class Hardlock
	{
        public static int ChiaveInserita = 0;
        public static bool ChiaveVirtuale = false;  // true se voglio creare una chiave virtuale

        /// <summary>
        /// Values match the numbers TitoloAp switches on: 1–7 as literals and 8–12 through casts. A
        /// new member needs its own case there, or it falls to "INDEFINITA".
        /// </summary>
        public enum ChiaviHardware
        {
            Master = 1,
            Client = 2,
            MasterNetwork = 3,
            LiteOld = 4,
            LiteNetworkOld = 5,
            ClientPlus = 6,
            ClientPlusNetwork = 7,
            Lite = 8,  // FPQuoteLite
            LiteNetwork = 9,  // FPQuoteLite
            B2BMaster = 10, // versione FPQuote Master con caratteristiche B2B dei prezzi DetailNet(aggiornamento Maggio 2015)
            B2BMasterNetwork = 11,  // versione Network FPQuote Master con caratteristiche B2B dei prezzi DetailNet(aggiornamento Maggio 2015)
            Start = 12, // versione FPQUote Starter per giovani e studenti
        }


        /// <summary>
        /// Each import binds to the named export of FppDBUtils.dll when first called. If the DLL or
        /// export cannot be found, the call throws DllNotFoundException or
        /// EntryPointNotFoundException.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("FppDBUtils.dll", EntryPoint = "cd6")]
        public static extern int CD6();

        /// <summary>
        /// Besides its int result, this returns two 16-bit values through the out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("FppDBUtils.dll", EntryPoint = "rmric")]
        public static extern int RMRIC(out ushort idLow, out ushort idHigh);

        [System.Runtime.InteropServices.DllImport("FppDBUtils.dll", EntryPoint = "cd2")]
        public static extern int CD2();

        [System.Runtime.InteropServices.DllImport("FppDBUtils.dll", EntryPoint = "rdc")]
        public static extern int RDC();

        [System.Runtime.InteropServices.DllImport("FppDBUtils.dll", EntryPoint = "cdc")]
        public static extern int CDC(string customerCode);

        [System.Runtime.InteropServices.DllImport("FppDBUtils.dll", EntryPoint = "dc")]
        public static extern int DC();

        /// <summary>
        /// With the local fixed at 0, every call returns 0.
        /// </summary>
        public static int VersionKey()
        {
            int KeyVersion = 0;
            
            return (KeyVersion);
        }

        public static string TitoloAp(int KeyVersion)
        {
            switch(KeyVersion)
            {
                // Environment.Exit ends the process, so the return is never reached; it is there
                // only because each case must end in a jump.
                case 0: FPOffer.Utility.Utility.msg(LanguageTranslate.LanguageMessage("IDMS_ChiaMancaAppli"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand); System.Environment.Exit(0); return ""; 
                case 1: return "MASTER VERSION";
                case 2: return "CLIENT VERSION";
                case 3: return "MASTER NETWORK";
                case 4: return "MASTER LIGHT VERSION";
                case 5: return "MASTER LIGHT NETWORK";
                case 6: return "CLIENT PLUS VERSION";
                case 7: return "CLIENT PLUS NETWORK";
                // Ultrafoglio 2012
                case (int) ChiaviHardware.Lite: return "MASTER LIGHT VERSION";
                case (int) ChiaviHardware.LiteNetwork: return "MASTER LIGHT NETWORK";
                // agg. Maggio 2015
                case (int) ChiaviHardware.B2BMaster: return "MASTER B2B VERSION";
                case (int) ChiaviHardware.B2BMasterNetwork: return "MASTER B2B NETWORK";
                case (int)ChiaviHardware.Start: return "Start Edition";
                // Any value outside 0–12, such as -1 or 13, lands here.
                default: return "INDEFINITA";
            }
        }
	}
}
