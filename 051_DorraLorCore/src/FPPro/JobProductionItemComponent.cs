/*
 * Describes one production component of an item, which is its job type, a list of codes and a
 * contour of numbered points, together with a plain collection of such components. Codes are kept
 * in insertion order, and the contour is replaced as a whole through SetPoints. Points compare by
 * ID alone, so sorting a point collection puts them in ID order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Componente di produzione di una voce: tipo, codici e contorno.
    /// </summary>
    public class JobProductionItemComponent : IJobProductionItemComponent
    {
        private readonly List<string> _codes = new List<string>();
        private readonly JobProductionItemComponentPointCollection _points = new JobProductionItemComponentPointCollection();

        /// <summary>
        /// Index straight into the code list, so an index outside 0..CodesCount-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string this[int index]
        {
            get { return _codes[index]; }
        }

        /// <summary>
        /// Returns the live list, so codes added here skip AddCode and show up in CodesCount and
        /// the indexer at once.
        /// </summary>
        public IList<string> Codes
        {
            get { return _codes; }
        }

        public int CodesCount
        {
            get { return _codes.Count; }
        }

        public JobType Type { get; set; }

        public JobProductionItemComponentPointCollection Points
        {
            get { return _points; }
        }

        /// <summary>
        /// Case-sensitive linear search over the codes.
        /// </summary>
        public bool ContainsCode(string code)
        {
            return _codes.Contains(code);
        }

        /// <summary>
        /// Duplicates are kept, so check ContainsCode first if each code must appear once.
        /// </summary>
        public void AddCode(string code)
        {
            _codes.Add(code);
        }

        /// <summary>
        /// Clears before adding, so a null array leaves the contour empty when AddRange throws
        /// ArgumentNullException.
        /// </summary>
        public void SetPoints(JobProductionItemComponentPoint[] points)
        {
            _points.Clear();
            _points.AddRange(points);
        }
    }

    public class JobProductionItemComponentPoint : IJobProductionItemComponentPoint
    {
        public JobProductionItemComponentPoint(int id, double x, double y)
        {
            ID = id;
            X = x;
            Y = y;
        }

        public int ID { get; private set; }

        public double X { get; private set; }

        public double Y { get; private set; }

        /// <summary>
        /// Only ID is compared, for example IDs 3 and 7 give -1 whatever the coordinates are, and
        /// two points with equal IDs compare as 0.
        /// </summary>
        public int CompareTo(IJobProductionItemComponentPoint other)
        {
            return ID.CompareTo(other.ID);
        }
    }

    public class JobProductionItemComponentPointCollection : List<JobProductionItemComponentPoint>
    {
    }

    public class JobProductionItemComponentCollection : IEnumerable<IJobProductionItemComponent>
    {
        private readonly List<IJobProductionItemComponent> _items = new List<IJobProductionItemComponent>();

        /// <summary>
        /// Exposes the backing list, so items are added here and both enumerators read the same
        /// list.
        /// </summary>
        public List<IJobProductionItemComponent> Items
        {
            get { return _items; }
        }

        public IEnumerator<IJobProductionItemComponent> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
