using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace C3d_InfoworksIcm_CoreC3d.ACAD
{
    /// <summary>
    /// Adds linework to the current space of the drawing, inside the caller's transaction.
    /// </summary>
    public class Linework
    {
        /// <summary>
        /// The arc from p1 through p2 to p3, added to the current space. Distances along it run
        /// from p1. It stays in the drawing only if the caller commits the transaction.
        /// </summary>
        public static Arc AddArcBy3Pts(Transaction tr, Database db, Point3d p1, Point3d p2, Point3d p3)
        {
            Arc arc = (Arc)Curve.CreateFromGeCurve(new CircularArc3d(p1, p2, p3));
            BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
            space.AppendEntity(arc);
            tr.AddNewlyCreatedDBObject(arc, true);
            return arc;
        }
    }
}
