/*
 * Plain data holder that NodProvider fills for each node, pairing the drawn gDocument with the
 * record's flags, section file names, type descriptions, view codes and rail label for display.
 */
using System.Security.Cryptography;
using GalaSoft.MvvmLight.Command;
using BrareRel;
using System.Windows;
using System.Windows.Controls;
using Geometry.gmDocument;
using FppLogManager;

namespace NorreRex.ViewModel.FppNodViewer
{
    public class DataElementToView
    {
        public gDocument gDocumentElement { get; set; }
        public bool gDocumentSelected { get; set; }
        public int gDocumentOriginalIndex { get; set; }
        public bool gDocumentToRemove { get; set; }
        public bool missingDxf { get; set; }
        public string Dxf1Type { get; set; }
        public int dxf1View { get; set; }
        public string gDocumentDxf1 { get; set; }
        public string Dxf2Type { get; set; }
        public int dxf2View { get; set; }
        public string gDocumentDxf2 { get; set; }
        public string Dxf3Type { get; set; }
        /// <summary>
        /// Set to -1 when the node has no third section; Dxf3Type is then left null.
        /// </summary>
        public int dxf3View { get; set; } 
        public string gDocumentDxf3 { get; set; }
        public int nodeType { get; set; }
        /// <summary>
        /// Null unless the node has a nonzero rail number.
        /// </summary>
        public string Rail { get; set; }
    }
}
