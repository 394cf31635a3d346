/*
 * Tags entities with a group string stored as extended data under the application name
 * InfoworksIcmConverter-MultiSegConduit, reads that string back and tests whether it is present.
 * The writer first registers the application name in the drawing's registered application table
 * when it is missing, which must happen before extended data under that name can be attached. The
 * two readers open the entity for read only and never commit.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace C3d_InfoworksIcm_CoreC3d.ACAD
{
    public class XData
    {
        public static void AddMultiSegmentObjectData(ObjectId objId, string groupObjectNumber)
        {
            using (var tr = Commands.db.TransactionManager.StartTransaction())
            {
                // ObjectId.GetObject opens the object through the top transaction, which is tr
                // here.
                Entity ent = objId.GetObject(OpenMode.ForWrite) as Entity;
                var regAppTbl = (RegAppTable)tr.GetObject(Commands.db.RegAppTableId, OpenMode.ForRead);

                if (!regAppTbl.Has("InfoworksIcmConverter-MultiSegConduit"))
                {
                    // The table is opened for read and upgraded only when the name has to be
                    // added.
                    regAppTbl.UpgradeOpen();
                    var regAppTblRec = new RegAppTableRecord();
                    regAppTblRec.Name = "InfoworksIcmConverter-MultiSegConduit";
                    regAppTbl.Add(regAppTblRec);
                    tr.AddNewlyCreatedDBObject(regAppTblRec, true);
                }

                // Build the resbuf with the application name followed by the data:
                // AppName
                // XData String
                var rb = new ResultBuffer(
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "InfoworksIcmConverter-MultiSegConduit"),
                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, groupObjectNumber)
                );

                // Assigning XData replaces the data previously held under this application name,
                // so an entity keeps only its latest group string.
                ent.XData = rb;
                tr.Commit();
            }
        }

        /// <summary>
        /// Returns the last value in the buffer, which is the group string, since the application
        /// name comes first; null when the entity has none.
        /// </summary>
        public static string GetMultiSegmentObjectData(ObjectId objId)
        {
            string value = null;
            using (var tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Entity ent = objId.GetObject(OpenMode.ForRead) as Entity;
                using (ResultBuffer rb = ent.GetXDataForApplication("InfoworksIcmConverter-MultiSegConduit"))
                {
                    // An entity with no data for this application has no buffer.
                    if (rb is null)
                    {
                        return value;
                    }

                    ResultBufferEnumerator reb = rb.GetEnumerator();

                    while (reb.MoveNext())
                    {
                        value = reb.Current.Value.ToString();
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Returns true when the entity carries any extended data under the application name,
        /// whatever that data contains.
        /// </summary>
        public static bool CheckMultiSegmentObjectData(ObjectId objId)
        {
            var hasData = false;

            using (var tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Entity ent = objId.GetObject(OpenMode.ForRead) as Entity;

                using (var rb = ent.GetXDataForApplication("InfoworksIcmConverter-MultiSegConduit"))
                {
                    if (rb is null)
                    {
                        hasData = false;
                    }
                    else
                    {
                        hasData = true;
                    }
                }
            }

            return hasData;
        }
    }
}
