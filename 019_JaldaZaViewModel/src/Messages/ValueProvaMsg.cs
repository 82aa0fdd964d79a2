/*
 * Property bags with no behaviour: both classes carry a selected ProveModel, an adding-state flag
 * and an item id; ValueProvaMsg adds a string and an Int32, and OpenNewViewMessageProve adds a
 * view name and a modal flag.
 */
using System;

namespace JaldaZa.ViewModel.Messages
{
    public class ValueProvaMsg
    {
        public string m_StringDefined { get; set; }
        public Int32 m_IntDefined { get; set; }
        public JaldaZa.Model.ProveModel SelProva { get; set; }
        /// <summary>
        /// No constructor sets these, so unset properties keep their defaults: null for strings and
        /// SelProva, false or zero otherwise.
        /// </summary>
        public bool isAddingState { get; set; }
        public string itemId { get; set; }
        

    }
    public class OpenNewViewMessageProve
    {
        public string ViewName { get; set; }

        public bool Modal { get; set; }
        public JaldaZa.Model.ProveModel SelProva { get; set; }
        public bool isAddingState { get; set; }
        public string itemId { get; set; }

    }
}
