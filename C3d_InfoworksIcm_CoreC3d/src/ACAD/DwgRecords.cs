/*
 * Stores, reads and removes strings kept as xrecords inside named dictionaries under the drawing's
 * named objects dictionary. Each method locks the current document and works in its own
 * transaction. A string is stored as the single value of an xrecord under a key, and GetXrecord
 * returns the first value of that xrecord. RemoveXrecord erases a whole named dictionary with all
 * its keys, while CheckDwgForXRecord tests only that the dictionary exists.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace C3d_InfoworksIcm_CoreC3d.ACAD
{
    public class DwgRecords
    {
        /// <summary>
        /// Stores xmlString under key in the named dictionary, creating that dictionary first when
        /// the drawing lacks it.
        /// </summary>
        public static void SetXrecord(string dictName, string key, string xmlString)
        {
            var doc = Commands.doc;
            using (doc.LockDocument())
            {
                var db = Commands.db;

                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);

                    DBDictionary myDict;

                    if (nod.Contains(dictName))
                    {
                        myDict = (DBDictionary)tr.GetObject(nod.GetAt(dictName), OpenMode.ForWrite);
                    }
                    else
                    {
                        myDict = new DBDictionary();
                        // The named objects dictionary is opened for read above and upgraded only
                        // when a new entry must be added to it.
                        nod.UpgradeOpen();
                        nod.SetAt(dictName, myDict);
                        tr.AddNewlyCreatedDBObject(myDict, true);
                    }

                    var xrec = new Xrecord();
                    var rb = new ResultBuffer();
                    rb.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, xmlString));
                    xrec.Data = rb;
                    // SetAt replaces any entry already stored under key, so writing the same key
                    // twice keeps only the latest string.
                    myDict.SetAt(key, xrec);
                    tr.AddNewlyCreatedDBObject(xrec, true);
                    tr.Commit();
                }
            }
        }

        public static void RemoveXrecord(string dictName)
        {
            var doc = Commands.doc;
            using (doc.LockDocument())
            {
                var db = Commands.db;

                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);

                    if (nod.Contains(dictName))
                    {
                        var myDict = (DBDictionary)tr.GetObject(nod.GetAt(dictName), OpenMode.ForWrite);
                        // Erasing the dictionary removes every xrecord under it; a missing
                        // dictionary is not an error, and the transaction still commits.
                        myDict.Erase();
                    }

                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Returns null when the dictionary, the key or an xrecord under that key is missing; the
        /// transaction is only read from and never committed.
        /// </summary>
        public static string GetXrecord(string dictName, string key)
        {
            var doc = Commands.doc;
            using (doc.LockDocument())
            {
                var db = Commands.db;

                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);

                    if (!nod.Contains(dictName))
                    {
                        return null;
                    }

                    var containerDict = tr.GetObject(nod.GetAt(dictName), OpenMode.ForRead) as DBDictionary;

                    if (containerDict == null || !containerDict.Contains(key))
                    {
                        return null;
                    }

                    var xRec = tr.GetObject(containerDict.GetAt(key), OpenMode.ForRead) as Xrecord;

                    if (xRec == null)
                    {
                        return null;
                    }

                    // Only the first value is read, matching the single value that SetXrecord
                    // stores.
                    return xRec.Data.AsArray()[0].Value.ToString();
                }
            }
        }


        /// <summary>
        /// Checks only whether the dictionary exists, not any xrecord or key inside it.
        /// </summary>
        public static bool CheckDwgForXRecord(string dictName)
        {
            var doc = Commands.doc;
            var result = false;

            using (doc.LockDocument())
            {
                var db = Commands.db;

                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                    result = nod.Contains(dictName);
                }
            }

            return result;
        }
    }
}
