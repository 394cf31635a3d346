using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace C3d_InfoworksIcm_CoreC3d.ACAD
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    public class Linework
    {
    }
}
