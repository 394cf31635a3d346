/*
 * Moves Civil 3D pipe parts to and from InfoWorks ICM conduit records. On export,
 * GetIcmPipeExports gives each pipe a link suffix based on its upstream structure name.
 * PreparePipeForExport then builds one conduit record per pipe: it picks upstream and downstream
 * by comparing end elevations, turns centreline Z into inverts, scales the section size, writes
 * the plan points, and generates temporary nodes for ends with no structure. On import,
 * UpdatePipePartSize swaps part and styles, and UpdatePipeElevationData turns imported inverts
 * back into centreline Z. Methods that take an ObjectId open their own transaction on
 * Commands.doc, either directly or through UpdatePipeName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.Aec.DatabaseServices;


using Autodesk.AutoCAD.ApplicationServices;


using C3d_InfoworksIcm_CoreC3d;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.IcmObjects;
using C3d_InfoworksIcm_CoreC3d.ACAD;
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_CoreUi.UiHelper;
using System.Windows;

using CivilPipe = Autodesk.Civil.DatabaseServices.Pipe;

namespace C3d_InfoworksIcm_CoreC3d.C3D
{
    /// <summary>
    /// Holds only static helpers with no state. The alias CivilPipe stands for the Civil 3D part so
    /// that it is not confused with this class.
    /// </summary>
    public class Pipe
    {
        public static void AttemptToUpdatePipeName(ObjectId pipeId, ref string name)
        {
            // Suffixes pile up rather than replace each other: "P1" fails, then "P1 - (1)" is
            // tried, and if that fails too, "P1 - (1) - (2)". The caller's variable gets whichever
            // name was accepted in the end.
            int i = 0;
            // UpdatePipeName returns false whenever assigning the name throws, for whatever
            // reason. The loop retries until an assignment succeeds.
            while (!UpdatePipeName(pipeId, name))
            {
                i++;
                name = name + " - (" + i.ToString() + ")";
            }
        }

        public static void ConnectPipeToStructures(ObjectId pipeId, ObjectId usStructId, ObjectId dsStructId)
        {
            // Both connections share one transaction, which is committed below whether they
            // succeeded or not.
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    CivilPipe pipe = pipeId.GetObject(OpenMode.ForWrite) as CivilPipe;
                    // Either end may be ObjectId.Null to leave that end unconnected. Passing Null
                    // for both changes nothing.
                    if (usStructId != ObjectId.Null)
                    {
                        pipe.ConnectToStructure(ConnectorPositionType.Start, usStructId, true);
                    }
                    if (dsStructId != ObjectId.Null)
                    {
                        pipe.ConnectToStructure(ConnectorPositionType.End, dsStructId, true);
                    }
                }
                catch (System.Exception e)
                {
                    // should be no error logging here
                }
                
                // This commit comes after the catch. So if the start connection succeeded and the
                // end one threw, the start connection is still kept.
                tr.Commit();
            }
        }

        public static string GetPipeName(ObjectId pipeId)
        {
            string name = "";
            // Read-only lookup. The transaction is never committed, so disposing it aborts it,
            // which discards nothing.
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    CivilPipe pipe = pipeId.GetObject(OpenMode.ForRead) as CivilPipe;
                    name = pipe.Name;
                }
                catch (System.Exception e)
                {
                    // On failure the error dialog is shown and the empty string set above is
                    // returned.
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Pipe Name", e.Message + " " + e.StackTrace);
                }
            }

            return name;
        }

        /// <summary>
        /// The finally block always commits; ok is true only when the name was set.
        /// </summary>
        static bool UpdatePipeName(ObjectId pipeId, string name)
        {
            bool ok = false;
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    // The 'as' cast gives null for an id that is not a pipe. The
                    // NullReferenceException from the next line is caught, so ok stays false.
                    CivilPipe pipe = pipeId.GetObject(OpenMode.ForWrite) as CivilPipe;
                    pipe.Name = name;
                    ok = true;
                }
                catch (System.Exception e)
                {
                    ok = false;
                }
                finally
                {
                    tr.Commit();
                }
            }

            return ok;
        }

        public static string GetPipeFamilyNameAndPartSizeNameConcatentation(ObjectId pipeId)
        {
            string name = "";
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    CivilPipe pipe = pipeId.GetObject(OpenMode.ForRead) as CivilPipe;
                    // Produces "FamilyA | SizeB". ReadPipeFamilyNameAndPartSizeNameConcatenation
                    // splits on this same " | " separator.
                    name = pipe.PartFamilyName + " | " + pipe.PartSizeName;
                }
                catch (System.Exception e)
                {
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Pipe Family Name and Part Size Name Concatentation", e.Message + " " + e.StackTrace);
                }
            }

            return name;
        }

        static void ReadPipeFamilyNameAndPartSizeNameConcatenation(HwConduitImport hwConduit, ref string PartFamilyName, ref string PartSizeName)
        {
            // Both ref outputs are always overwritten. Without the separator they become empty
            // strings, even if the caller passed values in.
            if (hwConduit.UserText4 != "" && hwConduit.UserText4.Contains(" | "))
            {
                string[] concat = { " | " };
                // Only the first two pieces are used. "A | B | C" gives family "A" and size "B";
                // "C" is dropped.
                string[] splitHandles = hwConduit.UserText4.Split(concat, StringSplitOptions.None);
                PartFamilyName = splitHandles[0];
                PartSizeName = splitHandles[1];        
            }
            else
            {
                PartFamilyName = "";
                PartSizeName = "";
            }
        }

        public static string GetPipeFamilyHandle(ObjectId pipeId)
        {
            string handle = "";
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    CivilPipe pipe = pipeId.GetObject(OpenMode.ForRead) as CivilPipe;
                    // Returns the handle of the PartFamily object the pipe refers to, as AutoCAD's
                    // hexadecimal handle text, not the pipe's own handle.
                    handle = (pipe.PartFamilyId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily).Handle.ToString();
                }
                catch (System.Exception e)
                {
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Pipe Famly Handle", e.Message + " " + e.StackTrace);
                }
            }

            return handle;
        }

        static double GetPipeHeight(CivilPipe oPipe)
        {
            double h = 0;
            // The factor turns drawing units into millimetres for metric drawings and into inches
            // otherwise. For example, an InnerHeight of 0.6 m gives 600.
            double units = 12;
            if (DrawingProperties.GetDrawingUnits() == DrawingUnitType.Meters)
            {
                units = 1000;
            }

            try
            {
                // The listed swept shapes all take InnerHeight, Rectangular returns 0, and any
                // other shape falls back to InnerDiameterOrWidth.
                switch (oPipe.CrossSectionalShape)
                {
                    case SweptShapeType.BoxCulvert:
                        h = oPipe.InnerHeight * units;
                        break;
                    case SweptShapeType.BoxSewer:
                        h = oPipe.InnerHeight * units;
                        break;
                    case SweptShapeType.Circular:
                        h = oPipe.InnerHeight * units;
                        break;
                    case SweptShapeType.Egg:
                        h = oPipe.InnerHeight * units;
                        break;
                    case SweptShapeType.EggSewer:
                        h = oPipe.InnerHeight * units;
                        break;
                    case SweptShapeType.HorseShoe:
                        h = oPipe.InnerHeight * units;
                        break;
                    case SweptShapeType.Rectangular:
                        h = 0;
                        break;
                    default:
                        h = oPipe.InnerDiameterOrWidth * units;
                        break;
                }
            }
            catch (System.Exception e)
            {
                // After a failure the dialog is shown and h keeps its value of 0.
                UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Pipe Height", e.Message + " " + e.StackTrace);
            }

            return h;
        }

        static double GetPipeWidth(CivilPipe oPipe)
        {
            double units = 12;
            if (DrawingProperties.GetDrawingUnits() == DrawingUnitType.Meters)
            {
                units = 1000;
            }

            // Uses the same factor as GetPipeHeight. A width of 1.5 ft returns 18, and 0.45 m
            // returns 450.
            return oPipe.InnerDiameterOrWidth * units;
        }

        // IcmPipe HW_Invert, DS_Invert property helper functions

        static bool IsPipeStartUpstream(CivilPipe oPipe)
        {
            // Uses a strict comparison. When both ends are level this returns false, while the >=
            // helpers below treat the start as upstream.
            if (oPipe.StartPoint.Z > oPipe.EndPoint.Z)
            {
                return true;
            }
            return false;
        }

        static double GetPipeDownstreamInvert(CivilPipe oPipe)
        {
            // The lower end is downstream. For level pipes (equal Z) the end point counts as
            // downstream, so upstream and downstream never fall on the same end.
            if (oPipe.StartPoint.Z >= oPipe.EndPoint.Z)
            {
                return ConvertElevationToInvert(oPipe, oPipe.EndPoint.Z);
            }
            else
            {
                return ConvertElevationToInvert(oPipe, oPipe.StartPoint.Z);
            }
        }

        static string GetPipeDownstreamStructure(CivilPipe oPipe)
        {
            if (oPipe.StartPoint.Z >= oPipe.EndPoint.Z)
            {
                // Only names are returned, so the conduit refers to its nodes by structure name.
                return Structure.GetStructureName(oPipe.EndStructureId);
            }
            else
            {
                return Structure.GetStructureName(oPipe.StartStructureId);
            }
        }

        static double GetPipeUpstreamInvert(CivilPipe oPipe)
        {
            if (oPipe.StartPoint.Z >= oPipe.EndPoint.Z)
            {
                return ConvertElevationToInvert(oPipe, oPipe.StartPoint.Z);
            }
            else
            {
                return ConvertElevationToInvert(oPipe, oPipe.EndPoint.Z);
            }
        }

        static string GetPipeUpstreamStructure(CivilPipe oPipe)
        {
            // Mirrors the downstream helper, so for any pipe the two resolve to opposite ends.
            if (oPipe.StartPoint.Z >= oPipe.EndPoint.Z)
            {
                return Structure.GetStructureName(oPipe.StartStructureId);
            }
            else
            {
                return Structure.GetStructureName(oPipe.EndStructureId);
            }
        }

        static double ConvertElevationToInvert(CivilPipe oPipe, double elev)
        {
            // Treats the given Z as the pipe centreline and drops it by half the section to reach
            // the invert. A circular pipe at Z 10.0 with InnerHeight 0.6 gives 9.7. Rectangular
            // shapes keep Z unchanged.
            switch (oPipe.CrossSectionalShape)
            {
                case SweptShapeType.BoxCulvert:
                    return elev - oPipe.InnerHeight / 2;
                case SweptShapeType.BoxSewer:
                    return elev - oPipe.InnerHeight / 2;
                case SweptShapeType.Circular:
                    return elev - oPipe.InnerHeight / 2;
                case SweptShapeType.Egg:
                    return elev - oPipe.InnerHeight / 2;
                case SweptShapeType.EggSewer:
                    return elev - oPipe.InnerHeight / 2;
                case SweptShapeType.HorseShoe:
                    return elev - oPipe.InnerHeight / 2;
                case SweptShapeType.Rectangular:
                    return elev;
                default:
                    return elev - oPipe.InnerDiameterOrWidth / 2;
            }
        }

        static double ConvertElevationToCenterline(CivilPipe oPipe, double elev)
        {
            // The exact inverse of ConvertElevationToInvert for every shape: 9.7 + 0.6 / 2 = 10.0.
            // Import relies on this to restore the centreline.
            switch (oPipe.CrossSectionalShape)
            {
                case SweptShapeType.BoxCulvert:
                    return elev + oPipe.InnerHeight / 2;
                case SweptShapeType.BoxSewer:
                    return elev + oPipe.InnerHeight / 2;
                case SweptShapeType.Circular:
                    return elev + oPipe.InnerHeight / 2;
                case SweptShapeType.Egg:
                    return elev + oPipe.InnerHeight / 2;
                case SweptShapeType.EggSewer:
                    return elev + oPipe.InnerHeight / 2;
                case SweptShapeType.HorseShoe:
                    return elev + oPipe.InnerHeight / 2;
                case SweptShapeType.Rectangular:
                    return elev;
                default:
                    return elev + oPipe.InnerDiameterOrWidth / 2;
            }
        }

        static string GetPipePointsArray(CivilPipe oPipe, bool crvMode, double crvFactor, HwConduitExport hwConduit)
        {
            string points = "";

            // Only curved pipes are densified. Straight pipes go to the else branch and export
            // just their two ends.
            if (oPipe.SubEntityType == SubEntityType.CurvedLine)
            {
                Curve2d crv = oPipe.Curve2d;
                Point3d startPointC = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, 0);
                // The third point lies on the flattened curve at parameter 0.5. It is computed
                // before the ends are reordered, so it does not depend on direction.
                Point3d midPointC = new Point3d(crv.EvaluatePoint(0.5).X, crv.EvaluatePoint(0.5).Y, 0);
                Point3d endPointC = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, 0);

                // After this swap startPointC is the higher or equal end and endPointC the lower
                // end, which matches the upstream rule used elsewhere.
                if (oPipe.StartPoint.Z >= oPipe.EndPoint.Z)
                {
                    startPointC = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, 0);
                    endPointC = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, 0);
                }
                else
                {
                    startPointC = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, 0);
                    endPointC = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, 0);
                }
                using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
                {
                    // The first arc only supplies a centre and a radius for the steps below.
                    Arc arc = Linework.AddArcBy3Pts(tr, Commands.db, startPointC, midPointC, endPointC);
                    // This is the midpoint of the chord between the two ends.
                    double midX = (startPointC.X / 2) + (endPointC.X / 2);
                    double midY = (startPointC.Y / 2) + (endPointC.Y / 2);
                    // The line runs from the arc centre to the chord midpoint. Its angle points
                    // outward and its length is the centre-to-chord distance.
                    Line lineToCenter = new Line(arc.Center, new Point3d(midX, midY, 0));

                    // Moving outward from the chord midpoint by the radius minus that distance
                    // lands on the arc at its apex. With radius 10 and a centre-to-chord distance
                    // of 8, the apex is 2 units beyond the chord.
                    Point3d po3D = ACAD.Geometry.PolarPoints3D(new Point3d(midX, midY, 0), lineToCenter.Angle, (arc.Radius - lineToCenter.Length));

                    // The arc is rebuilt from the lower end through the apex to the higher end, so
                    // the distances walked below follow that fixed construction.
                    Arc arc2 = Linework.AddArcBy3Pts(tr, Commands.db, endPointC, po3D, startPointC);

                    double interval;
                    // In curve mode crvFactor is a fixed spacing in drawing units. Otherwise it is
                    // a segment count: a 30-unit arc with crvFactor 6 gives an interval of 5.
                    if (crvMode)
                    {
                        interval = crvFactor;
                    }
                    else
                    {
                        interval = arc2.Length / crvFactor;
                    }

                    points += "{";
                    // The vertex list starts at the lower (downstream) end and finishes at the
                    // higher end.
                    points += $@"{endPointC.X},{endPointC.Y},";
                    // The strict < keeps the far end from being added twice. With length 30 and
                    // interval 5, the loop adds points at 5, 10, 15, 20 and 25, giving 7 vertices
                    // including both ends.
                    for (double j = interval; j < arc2.Length; j += interval)
                    {
                        Point3d p = arc2.GetPointAtDist(j);
                        points += $@"{p.X},{p.Y},";
                    }
                    points += $@"{startPointC.X},{startPointC.Y}" + "}";
                    // add data for new husky properties
                    hwConduit.UserNumber1 = arc2.Radius;
                    hwConduit.UserNumber2 = po3D.X;
                    hwConduit.UserNumber3 = po3D.Y;
                }
            }
            else
            {
                points += "{";
                // Straight pipes keep their drawn start-then-end order, unlike the elevation-based
                // order used for curves.
                points += $@"{oPipe.StartPoint.X},{ oPipe.StartPoint.Y},{ oPipe.EndPoint.X},{ oPipe.EndPoint.Y}" + "}";
            }

            return points;
        }

        public static List<IcmPipeExport> GetIcmPipeExports(ObjectIdCollection pipeIds)
        {
            // A single read-only transaction covers all the lookups. It is never committed.
            List<IcmPipeExport> icmPipeExportsList = new List<IcmPipeExport>();

            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                foreach (ObjectId objId in pipeIds)
                {
                    CivilPipe p = objId.GetObject(OpenMode.ForRead) as CivilPipe;

                    // A pipe whose name is already in the list is skipped. This also drops a
                    // second pipe that has the same name as an earlier one.
                    bool trip = false;
                    foreach (var icmPipeExport in icmPipeExportsList)
                    {
                        if (icmPipeExport.Name == p.Name)
                        {
                            trip = true;
                            break;
                        }
                    }
                    if (!trip)
                    {

                        // The current pipe always keeps suffix 1. tempLinkSuffix counts up for the
                        // other pipes that share its upstream structure.
                        int tempLinkSuffix = 1;
                        int linkSuffix = tempLinkSuffix;

                        string currentPipeName = p.Name;
                        string currentPipeUStructure = GetPipeUpstreamStructure(p);
                        string currentPipeDStructure = GetPipeDownstreamStructure(p);

                        // go through the rest of the pipes and see if there is already a match
                        foreach (ObjectId icId in pipeIds)
                        {
                            // Every other pipe is compared with the current one, so the work grows
                            // with the square of the number of ids.
                            if (icId != objId)
                            {
                                // break early if matched
                                CivilPipe pCompare = icId.GetObject(OpenMode.ForRead) as CivilPipe;
                                bool alreadyMatched = false;
                                foreach (IcmPipeExport icmPipeExport in icmPipeExportsList)
                                {
                                    if (icmPipeExport.Name == pCompare.Name)
                                    {
                                        alreadyMatched = true;
                                        break;
                                    }
                                }

                                // if match already do not compare
                                if (!alreadyMatched)
                                {
                                    string compPipeUStructure = GetPipeUpstreamStructure(pCompare);
                                    string compPipeDStructure = GetPipeDownstreamStructure(pCompare);

                                    // Pipes are grouped only by matching upstream structure names.
                                    // Downstream names do not matter.
                                    if (compPipeUStructure == currentPipeUStructure)
                                    {
                                        tempLinkSuffix += 1;
                                        IcmPipeExport newIcmIdentity = new IcmPipeExport(pCompare.Name, tempLinkSuffix,
                                            compPipeUStructure, compPipeDStructure, pCompare, 0, 0);
                                        // For pipes A, B and C that all leave MH1, processing A
                                        // adds B as 2 and C as 3, then A as 1. B and C are skipped
                                        // later because their names are already listed.
                                        icmPipeExportsList.Add(newIcmIdentity);
                                    }
                                }
                            }
                        }

                        // after making it true, add it anyway
                        IcmPipeExport icmIdentity = new IcmPipeExport(currentPipeName, linkSuffix,
                        currentPipeUStructure, currentPipeDStructure, p, 0, 0);
                        // The current pipe is added after its group partners, so list order is not
                        // the same as the order of pipeIds.
                        icmPipeExportsList.Add(icmIdentity);
                    }
                }
            }

            return icmPipeExportsList;
        }

        public static double GetPipeStartZ(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.StartPoint.Z;
            }
            catch (System.Exception e)
            {
                // These coordinate helpers never throw. On failure they record a message and
                // return 0, so a generated node can end up at 0.
                errorList.Add(pipe.Name + ": Error getting pipe start Z elevation. Using 0");
                return 0;
            }
        }

        public static double GetPipeStartY(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.StartPoint.Y;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe start Y elevation. Using 0");
                return 0;
            }
        }

        public static double GetPipeStartX(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.StartPoint.X;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe start X elevation. Using 0");
                return 0;
            }
        }

        public static double GetPipeEndZ(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.EndPoint.Z;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe end Z elevation. Using 0");
                return 0;
            }
        }

        public static double GetPipeEndY(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.EndPoint.Y;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe end Y elevation. Using 0");
                return 0;
            }
        }

        public static double GetPipeEndX(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.EndPoint.X;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe End X elevation. Using 0");
                return 0;
            }
        }

        public static string GetPipeNetworkName(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
               return pipe.NetworkName;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe network name.");
                // The name helpers work the same way: they log a message to errorList and return
                // an empty string.
                return "";
            }
        }

        public static string GetPipePartFamilyName(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.PartFamilyName;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe part family name.");
                return "";
            }
        }

        public static string GetPipePartSizeName(CivilPipe pipe, ref List<string> errorList)
        {
            try
            {
                return pipe.PartSizeName;
            }
            catch (System.Exception e)
            {
                errorList.Add(pipe.Name + ": Error getting pipe part size name.");
                return "";
            }
        }

        public static HwConduitExport PreparePipeForExport(ObjectId pipeId, SystemType systemType, int linkSuffix,
                                                                                    IcmConfigPipePartFamily pipeConfig,
                                                                                    bool curveMode, double crvFactor,
                                                                                    ref List<HwNodeExport> tempStructureListForExport,
                                                                                    ref int tempStructureCnt, ref List<string> errorList)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                // prepare
                CivilPipe pipe = pipeId.GetObject(OpenMode.ForRead) as CivilPipe;
                // A new record is created for each call. The ref lists and the counter are the
                // only state shared between calls.
                HwConduitExport hwConduit = new HwConduitExport();

                // report some errors to user for checking
                if (pipeConfig.ErrorCode == C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums.PipeFamilyError.NoMatch)
                {
                    Logger.AddToDebugLog(true, "PreparePipeForExport", "No match on Part family, setting error codes to list");

                    // The part family name is read through the helper, so a failure there adds a
                    // second message to the same list.
                    errorList.Add(String.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.Error_NoPartFamilyMatch, pipe.Name, GetPipePartFamilyName(pipe, ref errorList)));
                }

                // Common Properties

                // get the dwg units
                C3dUnits units = C3dUnits.Meters;
                // Only Meters counts as metric. Any other drawing unit is tagged as feet.
                if (DrawingProperties.GetDrawingUnits() == DrawingUnitType.Meters)
                {
                    units = C3dUnits.Meters;
                }
                else
                {
                    units = C3dUnits.Ft;
                }

                hwConduit.SystemType = systemType;
                hwConduit.AssetId = pipe.Name;
                hwConduit.LinkSuffix = linkSuffix.ToString();
                // Height and width come out in millimetres or inches, while inverts and points
                // below stay in drawing units.
                hwConduit.ConduitHeight = GetPipeHeight(pipe);
                hwConduit.ConduitMaterial = pipeConfig.IcmMaterial;
                hwConduit.ConduitWidth = GetPipeWidth(pipe);
                // Inverts use the same >= elevation rule as the node ids, so each invert belongs
                // to its node.
                hwConduit.DsInvert = GetPipeDownstreamInvert(pipe);
                hwConduit.DsNodeId = GetPipeDownstreamStructure(pipe);
                hwConduit.LinkType = LinkType.Conduit;
                hwConduit.ObjectTable = "hw_conduit";
                // This must run before the record is returned because it also fills UserNumber1 to
                // UserNumber3 for curved pipes.
                hwConduit.PointArray = GetPipePointsArray(pipe, curveMode, crvFactor, hwConduit);
                hwConduit.Shape = pipeConfig.IcmShape;
                hwConduit.UsInvert = GetPipeUpstreamInvert(pipe);
                hwConduit.UsNodeId = GetPipeUpstreamStructure(pipe);
                // UserText1 to UserText5 carry the pipe handle, network handle, network name, part
                // family name and part size name.
                hwConduit.UserText1 = pipe.Handle.ToString();
                hwConduit.UserText2 = Network.GetPipeNetworkHandle(pipe.NetworkId).ToString();
                hwConduit.UserText3 = GetPipeNetworkName(pipe, ref errorList);
                hwConduit.UserText4 = GetPipePartFamilyName(pipe, ref errorList);
                hwConduit.UserText5 = GetPipePartSizeName(pipe, ref errorList);
                hwConduit.DwgUnits = units;

                // check if structures are null, this is a fatal error so we need to make a null structure
                if (hwConduit.DsNodeId == "")
                {
                    // update tempStructureCnt
                    tempStructureCnt += 1;
                    // The counter is shared by ref across calls, so names stay unique across the
                    // whole export. Starting from 0, a pipe missing both ends gets IcmTempNode1
                    // downstream and IcmTempNode2 upstream.
                    string tempStructName = "IcmTempNode" + tempStructureCnt.ToString();

                    HwNodeExport hwNode = new HwNodeExport();

                    hwNode.SystemType = systemType;
                    hwNode.AssetId = tempStructName;
                    // The generated node has no levels, so its floor, roof and ground are all 0.
                    hwNode.ChamberFloor = 0;
                    hwNode.ChamberRoof = 0;
                    hwNode.GroundLevel = 0;
                    hwNode.NodeId = tempStructName;
                    hwNode.NodeType = NodeType.Manhole;
                    hwNode.FloodType = FloodType.GeneratedManhole;
                    hwNode.ObjectTable = "hw_node";
                    hwNode.UserText1 = tempStructName;
                    hwNode.UserText2 = Network.GetPipeNetworkHandle(pipe.NetworkId).ToString();
                    hwNode.UserText3 = GetPipeNetworkName(pipe, ref errorList);
                    hwNode.DwgUnits = units;
                    // we have to guess the correct where the node is 
                    if (GetPipeStartZ(pipe, ref errorList) >= GetPipeEndZ(pipe, ref errorList))
                    {
                        // The node goes at the lower end, using the same >= rule that chose the
                        // downstream side.
                        hwNode.X = GetPipeEndX(pipe, ref errorList);
                        hwNode.Y = GetPipeEndY(pipe, ref errorList);
                    }
                    else
                    {
                        hwNode.X = GetPipeStartX(pipe, ref errorList);
                        hwNode.Y = GetPipeStartY(pipe, ref errorList);
                    }

                    // The node is added to the caller's list so it is exported along with the real
                    // structures.
                    tempStructureListForExport.Add(hwNode);

                    // set the hw Conduit node
                    hwConduit.DsNodeId = tempStructName;

                    // Add to error list
                    errorList.Add(String.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.Error_MissingDownstreamStructure, pipe.Name, hwNode.AssetId));

                }
                // Checked separately from the downstream end, so a pipe with no structures at all
                // gets two generated nodes.
                if (hwConduit.UsNodeId == "")
                {
                    // update tempStructureCnt
                    tempStructureCnt += 1;
                    string tempStructName = "IcmTempNode" + tempStructureCnt.ToString();

                    HwNodeExport hwNode = new HwNodeExport();

                    hwNode.SystemType = systemType;
                    hwNode.AssetId = tempStructName;
                    hwNode.ChamberFloor = 0;
                    hwNode.ChamberRoof = 0;
                    hwNode.GroundLevel = 0;
                    hwNode.NodeId = tempStructName;
                    hwNode.NodeType = NodeType.Manhole;
                    hwNode.FloodType = FloodType.GeneratedManhole;
                    hwNode.ObjectTable = "hw_node";
                    hwNode.UserText1 = tempStructName;
                    hwNode.UserText2 = Network.GetPipeNetworkHandle(pipe.NetworkId).ToString();
                    hwNode.UserText3 = GetPipeNetworkName(pipe, ref errorList);
                    hwNode.DwgUnits = units;

                    // we have to guess the correct where the node is 
                    if (GetPipeStartZ(pipe, ref errorList) < GetPipeEndZ(pipe, ref errorList))
                    {
                        // Here the start is lower, so the upstream node goes at the end point.
                        // Level pipes place it at the start, matching the >= rule.
                        hwNode.X = GetPipeEndX(pipe, ref errorList);
                        hwNode.Y = GetPipeEndY(pipe, ref errorList);
                    }
                    else
                    {
                        hwNode.X = GetPipeStartX(pipe, ref errorList);
                        hwNode.Y = GetPipeStartY(pipe, ref errorList);
                    }

                    // Both branches put the node in the same caller-owned list.
                    tempStructureListForExport.Add(hwNode);

                    // set the hw Conduit node
                    hwConduit.UsNodeId = tempStructName;

                    // Add to error list
                    errorList.Add(String.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.Error_MissingUpstreamStructure, pipe.Name, hwNode.AssetId));

                }

                // The transaction is disposed without a commit, which is harmless because the pipe
                // was only read.
                return hwConduit;
            }
        }

        public static bool UpdatePipePartSize(ObjectId pipeId, HwConduitImport hwConduit, ObjectId prtFmlyId,
                                                        string prtSizeName, ObjectId prtSizId, ObjectId styleId, ObjectId ruleSetId, ObjectId materialId)

        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                // The pipe is opened before the try, so a failure to open it goes to the caller
                // instead of the error dialog.
                CivilPipe pipe = pipeId.GetObject(OpenMode.ForWrite) as CivilPipe;

                try
                {
                    // skip part if the part size and part family are the same
                    if (pipe.PartFamilyId != prtFmlyId || pipe.PartSizeName != prtSizeName)
                    {
                        // The swap runs only when the family id or the size name differs. Matching
                        // ones leave the pipe and its styles untouched.
                        pipe.SwapPartFamilyAndSize(prtFmlyId, prtSizId);

                        // Style, rule set and material are set only together with a swap.
                        pipe.StyleId = styleId;
                        pipe.RuleSetStyleId = ruleSetId;
                        pipe.MaterialId = materialId;
                        // The commit sits inside the if. When nothing changed, the transaction is
                        // simply disposed.
                        tr.Commit();
                    }

                    // Returns true both when the part was swapped and when no swap was needed.
                    return true;
                }
                catch (System.Exception e)
                {
                    // The transaction is disposed without a commit, so a partial swap or style
                    // change is rolled back.
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, String.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.Error_SwappingPipeSize, pipe.Name), e.Message);
                    return false;
                }
            }
        }

        public static bool UpdatePipeElevationData(ObjectId pipeId, HwConduitImport hwConduit, ObjectId prtFmlyId, ObjectId prtSizId)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                // As in UpdatePipePartSize, opening the pipe sits outside the try.
                CivilPipe pipe = pipeId.GetObject(OpenMode.ForWrite) as CivilPipe;
                try
                {
                    // Each helper keeps the current X and Y and replaces only Z, so the plan
                    // position stays fixed.
                    pipe.StartPoint = UpdatePipeStartPoint(pipe, hwConduit);
                    pipe.EndPoint = UpdatePipeEndPoint(pipe, hwConduit);
                    // Both ends are committed together. If either assignment throws, disposal
                    // rolls back both.
                    tr.Commit();
                    return true;
                }
                catch (System.Exception e)
                {
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error updating pipe start/end elevations for " + pipe.Name, e.Message + Environment.NewLine + e.StackTrace);
                    return false;
                }

                
            }
        }

        public static Point3d UpdatePipeStartPoint(CivilPipe oPipe, HwConduitImport hwConduit)
        {
            bool clash = false;
            Point3d startPoint;

            // get us struct
            ObjectId usStructId = Network.GetStructureIdByName(oPipe.NetworkId, hwConduit.UsNodeId, ref clash);
            // The pipe's start structure is compared with the structure named as the imported
            // upstream node. If they differ, the pipe is taken as drawn against the flow, so its
            // start gets the downstream invert.
            if (oPipe.StartStructureId != usStructId)
            {
                startPoint = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, ConvertElevationToCenterline(oPipe, hwConduit.DsInvert));
            }
            else
            {
                // For a circular pipe with InnerHeight 0.6, an imported UsInvert of 9.7 becomes a
                // start Z of 10.0.
                startPoint = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, ConvertElevationToCenterline(oPipe, hwConduit.UsInvert));
            }

            return startPoint;
        }
        public static Point3d UpdatePipeEndPoint(CivilPipe oPipe, HwConduitImport hwConduit)
        {
            bool clash = false;
            Point3d endPoint;

            // get ds struct
            ObjectId dsStructId = Network.GetStructureIdByName(oPipe.NetworkId, hwConduit.DsNodeId, ref clash);
            // Mirrors the start-point rule. If the end structure is not the named downstream node,
            // the end gets the upstream invert.
            if (oPipe.EndStructureId != dsStructId)
            {
                endPoint = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, ConvertElevationToCenterline(oPipe, hwConduit.UsInvert));
            }
            else
            {
                endPoint = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, ConvertElevationToCenterline(oPipe, hwConduit.DsInvert));
            }
            
            // Only the new point is returned. UpdatePipeElevationData writes it to the pipe.
            return endPoint;
        }
    }
}
