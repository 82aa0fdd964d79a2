/*
 * Persistence contract for the table interfaces that extend it: load, update and delete select
 * rows by a condition string, while insert and update report back as strings.
 */
using System.Collections.Generic;

namespace renvavan.dblayer
{
    public interface IEntity
    {
        string IdConfig { get; set; }

        string delete(string condition);

        long getNewCod();
        long getNewCod(string indexName);

        string insert(bool autoIncr);
        string insert();

        void load(string condition);
        void load();
        void loadAll();

        string update(List<string> fieldsToUp, string condition);
        string update(string condition);
    }
}
