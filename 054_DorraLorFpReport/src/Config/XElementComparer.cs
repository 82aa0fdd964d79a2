/*
 * Decides whether two XML elements stand for the same node by comparing their Name attribute
 * values and then the names along their ancestor chains, so same-named elements under different
 * parents stay distinct. Equals reads both Name attributes and passes the ancestor walk to
 * CheckNodeParentAttributes, which climbs one level per recursive call. GetHashCode hashes only
 * the Name attribute, which stays consistent with Equals because elements it calls equal share
 * that value.
 */
using System;
using System.Collections.Generic;
using DorraLor.Core.FPPro;
using System.Xml.Linq;
using System.Collections;

namespace DorraLor.FpReport.Config
{
    public class XElementComparer : IEqualityComparer<XElement>
    {
        /// <summary>
        /// At each level, parents that both carry a Name attribute are compared by that value, and
        /// otherwise by element name. For example, two Name="A" items under Group Name="G1" and
        /// Group Name="G2" differ, and so do items under unnamed Section and Block elements. If
        /// either element has no parent, the walk stops and the check passes.
        /// </summary>
        public bool CheckNodeParentAttributes(XElement nodeX, XElement nodeY)
        {
            string nodeXParentName = String.Empty;
            string nodeYparentName = String.Empty;
            string nodeXParentOtherNameAttribute = String.Empty;
            string nodeYParentOtherNameAttribute = String.Empty;

            bool parentAttributes = true;
            if (nodeX.Parent != null && nodeY.Parent != null)
            {
                if (nodeX.Parent.Attribute("Name") != null && nodeY.Parent.Attribute("Name") != null)
                {
                    nodeXParentName = nodeX.Parent.Attribute("Name").Value;
                    nodeYparentName = nodeY.Parent.Attribute("Name").Value;
                    parentAttributes = CheckNodeParentAttributes(nodeX.Parent, nodeY.Parent);
                }
                else
                {
                    if (nodeX.Parent.Parent != null)
                    {
                            parentAttributes = CheckNodeParentAttributes(nodeX.Parent, nodeY.Parent);
                    }
                    nodeXParentOtherNameAttribute= nodeX.Parent.Name.ToString();
                    nodeYParentOtherNameAttribute = nodeY.Parent.Name.ToString();
                }
            }

            if (nodeXParentName == nodeYparentName && parentAttributes && nodeXParentOtherNameAttribute == nodeYParentOtherNameAttribute)
                return true;

            return false;

        }

        public bool Equals(XElement x, XElement y)
        {
            string nodeXName = string.Empty;
            string nodeYName = string.Empty;

            bool parentAttributes=true;
            // A missing Name attribute on either element, or a null argument, throws here and is
            // reported as not equal.
            try
            {
                nodeXName = x.Attribute("Name").Value;
                nodeYName = y.Attribute("Name").Value;
                parentAttributes = this.CheckNodeParentAttributes(x, y);
            }
            catch (Exception)
            {
                return false;
            }

             
            if (nodeXName==nodeYName && parentAttributes)
                return true;

            return false;
        }

        public int GetHashCode(XElement x)
        {
            var nameAttribute = x.Attribute("Name");
            return nameAttribute == null ? 0 : nameAttribute.Value.GetHashCode();
        }

    }

}
