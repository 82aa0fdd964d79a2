// Stand-in for Xbim.Common: the entity, model and transaction interfaces, the schema version and
// the model factors of an IFC model.
using System;
using System.Collections.Generic;

namespace Xbim.Common
{
    public delegate void ReportProgressDelegate(int percentProgress, object userState);

    public interface IPersistEntity
    {
        int EntityLabel { get; }
        IModel Model { get; }
        string ExpressType { get; }
    }

    public interface IEntityCollection : IEnumerable<IPersistEntity>
    {
        IEnumerable<T> OfType<T>();
        T New<T>(Action<T> init) where T : IPersistEntity;
        T New<T>() where T : IPersistEntity;
        int Count { get; }
        IPersistEntity this[int label] { get; }
    }

    public interface IGeometryStore
    {
        bool IsEmpty { get; }
    }

    public interface IModelFactors
    {
        /// <summary>Model length units in one metre.</summary>
        double OneMeter { get; }
        /// <summary>Model length units in one millimetre.</summary>
        double OneMilliMeter { get; }
    }

    public interface IReferencedModel
    {
        IModel Model { get; }
    }

    public interface ITransaction : IDisposable
    {
        void Commit();
        void RollBack();
    }

    public interface IModel
    {
        IEntityCollection Instances { get; }
        IGeometryStore GeometryStore { get; }
        IModelFactors ModelFactors { get; }
        IEnumerable<IReferencedModel> ReferencedModels { get; }
        ITransaction BeginTransaction(string name);
    }
}

namespace Xbim.Common.Step21
{
    public enum IfcSchemaVersion
    {
        Ifc2X3,
        Ifc4
    }
}
