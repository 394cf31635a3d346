/*
 * Changes the current view so that the given entities fill it. Each entity's extents are moved
 * into display coordinates, merged, widened to the view's aspect ratio, and written back as the
 * view's center, width and height. The collection must hold at least one id, since the first
 * entity seeds the extents.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace C3d_InfoworksIcm_CoreC3d.ACAD
{
    public class Zoom
    {
        public static void ZoomObjects(ObjectIdCollection idCol)
        {
            using Transaction tr = Commands.db.TransactionManager.StartTransaction();
            using (var view = Commands.ed.GetCurrentView())
            {
                // Builds the display-to-world transform from the view direction, target and twist,
                // then inverts it so that world extents can be measured in view coordinates.
                Matrix3d worldToDCS = Matrix3d.PlaneToWorld(view.ViewDirection);
                worldToDCS = Matrix3d.Displacement(view.Target - Point3d.Origin) * worldToDCS;
                worldToDCS = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * worldToDCS;
                worldToDCS = worldToDCS.Inverse();

                Extents3d extents = ((Entity)tr.GetObject(idCol[0], OpenMode.ForRead)).GeometricExtents;
                extents.TransformBy(worldToDCS);

                for (int i = 1; i < idCol.Count; i++)
                {
                    Extents3d entityExtents = ((Entity)tr.GetObject(idCol[i], OpenMode.ForRead)).GeometricExtents;
                    entityExtents.TransformBy(worldToDCS);
                    extents.AddExtents(entityExtents);
                }

                double ratio = view.Width / view.Height;
                double width = extents.MaxPoint.X - extents.MinPoint.X;
                double height = extents.MaxPoint.Y - extents.MinPoint.Y;

                // When the extents are wider than the view's proportion, height is raised to keep
                // the aspect ratio; for example, a 200 by 100 view has ratio 2, so extents 50 wide
                // and 10 high give a height of 25.
                if (width > (height * ratio))
                {
                    height = width / ratio;
                }

                var center = new Point2d((extents.MaxPoint.X + extents.MinPoint.X) / 2.0, (extents.MaxPoint.Y + extents.MinPoint.Y) / 2.0);
                view.Height = height;
                view.Width = width;
                view.CenterPoint = center;

                Commands.ed.SetCurrentView(view);
                // The transaction only reads entities, so committing it changes nothing in the
                // drawing.
                tr.Commit();
            }
        }
    }
}
