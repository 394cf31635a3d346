/*
 * Computes the point at distance dDist from pPt in direction dAng radians in the XY plane, keeping
 * pPt's Z; for example, (1,2,5) with angle 0 and distance 3 gives (4,2,5).
 */
using Autodesk.AutoCAD.Geometry;
using System;

namespace C3d_InfoworksIcm_CoreC3d.ACAD
{
    public class Geometry
    {
        public static Point3d PolarPoints3D(Point3d pPt, double dAng, double dDist)
        {
            return new Point3d(pPt.X + dDist * Math.Cos(dAng), pPt.Y + dDist * Math.Sin(dAng), pPt.Z);
        }
    }
}
