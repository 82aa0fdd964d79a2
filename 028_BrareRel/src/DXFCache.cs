/*
 * Loads drawing entities through DxfDocument.ReadDXFProfile and keeps each result in a static list
 * keyed by file name, layer string and orientation, so a repeat request skips reading the file.
 * Both a cache hit and a fresh load return a new TentitiesList filled by AppendTo from the stored
 * one, so callers never receive the list object held in the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrareRel
{
    /// <summary>
    /// Caches loaded drawing entities by file name, layer list and orientation.
    /// </summary>
    public static class DXFCache
    {
        /// <summary>
        /// Shared by every caller; entries are appended only after a load that used none of the
        /// special flags.
        /// </summary>
        public static List<ModelDXF> DXFList = new List<ModelDXF>();

        public struct ModelDXF
        {
            public string DXFName;
            public bool Orientation;
            public string LayerNames;
            public TentitiesList EL;
        }

        public static TentitiesList GetDXFObject(string dxfname, bool orientation, string layernames, bool isMultilay = false, bool isInchFract = false, bool mustUseAltSight = false)
        {
            // Multilayer, inch-fraction and alternate-sight requests always reload the file.
            if (DXFList.Count > 0 && !isMultilay && !isInchFract && !mustUseAltSight)
            {
                // The layer string is compared as a whole, so "A,B" and "B,A" are separate
                // entries; only the first match is used.
                var found = DXFList.Where(x => (x.DXFName == dxfname && x.LayerNames == layernames && x.Orientation == orientation)).ToList();
                if (found.Any())
                {
                    TentitiesList tmpEL = new TentitiesList();
                    found[0].EL.AppendTo(ref tmpEL);
                    return tmpEL;
                }
            }


            ModelDXF entry = new ModelDXF();

            entry.DXFName = dxfname;
            entry.Orientation = orientation;
            entry.LayerNames = layernames;
            entry.EL = new TentitiesList();

            if (string.IsNullOrEmpty(dxfname))
            {
                // A null or empty file name puts one error text entity at the start of the result,
                // and the read below is still attempted.
                entry.EL.CreateText(0, 0, "i o error", "0");
            }

            if (!string.IsNullOrEmpty(layernames))
            {
                // Each comma-separated layer is read by its own DxfDocument and appended in order,
                // so "A,B" yields A's entities before B's.
                foreach (var item in layernames.Split(','))
                {
                    var doc = new DxfDocument();
                    doc.ReadDXFProfile(dxfname, false, "", item, orientation, isMultilay, isInchFract, mustUseAltSight);
                    doc.EL.AppendTo(ref entry.EL);
                    doc.EL.ClearEntities();
                }
            }
            else
            {
                var doc = new DxfDocument();
                doc.ReadDXFProfile(dxfname, false, "", "", orientation, isMultilay, isInchFract, mustUseAltSight);
                doc.EL.AppendTo(ref entry.EL);
                doc.EL.Clear();
            }

            // Multilayer, inch-fraction and alternate-sight results are never stored.
            if (!isInchFract && !isMultilay && !mustUseAltSight) DXFList.Add(entry);

            TentitiesList tmpEl = new TentitiesList();
            entry.EL.AppendTo(ref tmpEl);
            return tmpEl;
        }
    }
}
