/*
 * Flag values that choose which data to reload after a test and save.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrareRel;
using DorraLor.FpPro.Dal_m;
using FppArchivi.Model;
using ResourceLibrary.Messages;
using System.Windows;
using FppArchivi.Model.FppCorrection;
using FppLogManager;
using System.Linq.Expressions;
using FppArchivi.BO.FppCorrection;
using ResourceLibrary;
using System.Windows.Threading;
using FppTranslator;
using System.Windows.Forms;
using FppMachineConfiguration;
using System.Xml.Xsl;
using FppArchivi.ViewModel.FppCorrection.Message;

namespace FppArchivi.ViewModel.FppCorrection
{
    public enum TYPE_OF_TEST_AND_SAVE
    {
        /// <summary>
        /// Each value is a distinct power of two, so values can be combined with bitwise OR, and
        /// NOTHING (0) means no bit is set.
        /// </summary>
        NOTHING = 0, 
        RELOAD_DESCRIPTION = 0X1, 
        RELOAD_PROFILE = 0X2,
        RELOAD_SERIE = 0X4
    }
}
