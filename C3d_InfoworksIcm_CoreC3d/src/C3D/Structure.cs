/*
 * Moves data between Civil 3D pipe-network structures and the node records used for export
 * (HwNodeExport) and import (HwNodeImport). On export, PrepareStructureForExport opens the
 * structure and fills a record from small getters. Each getter catches its own failure, adds a
 * message to the shared error list and returns a default such as 0 or "", so one bad property does
 * not stop the export. On import, UpdateStructurePartSize swaps family, size, style, rule set and
 * material, and UpdateStructureData moves the structure and sets its elevations. Every transaction
 * comes from Commands.doc, and read-only transactions are disposed without commit.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.IcmObjects;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreUi.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace C3d_InfoworksIcm_CoreC3d.C3D
{
    /// <summary>
    /// Handles manipulation of C3d Structures
    /// </summary>
    public class Structure
    {
        /// <summary>
        /// Ensures that new name is used - if name clash, adds "-(#)" to end and tries again
        /// </summary>
        /// <param name="structId"></param>
        /// <param name="name"></param>
        public static void AttemptToUpdateStructureName(ObjectId structId, ref string name)
        {
            //Loop adding a 'building on'
            int nameClashAttempt = 0;
            bool success = false;
            while (success == false)
            {
                // Retries until UpdateStructureName reports success, with no upper limit on
                // attempts.
                success = UpdateStructureName(structId, name);
                if (success == false)
                {
                    nameClashAttempt = nameClashAttempt + 1;
                    name = name + " - ("+ nameClashAttempt + ")";
                }
            }
        }

        /// <summary>
        /// updates structures name
        /// </summary>
        /// <param name="structId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool UpdateStructureName(ObjectId structId, string name)
        {
            // Any exception gives false; the caller reads that as a name clash and retries with a
            // suffix.
            var _result = false;
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    // The "as" cast yields null for an object that is not a structure, so the next
                    // line throws and the result is false.
                    Autodesk.Civil.DatabaseServices.Structure struc = structId.GetObject(OpenMode.ForWrite, false, false) as Autodesk.Civil.DatabaseServices.Structure;
                    struc.Name = name;
                    _result = true;
                }
                catch (System.Exception)
                {
                    _result = false;
                }
                finally
                {
                    // Commits in both the success and the failure case, so the transaction is
                    // never left to abort on dispose.
                    tr.Commit();
                }
            }
            return _result;
        }

        /// <summary>
        /// gets structures name
        /// </summary>
        /// <param name="structId"></param>
        /// <returns></returns>
        public static string GetStructureName(ObjectId structId)
        {
            // An empty string is returned for a null id or after the error message box is shown.
            string structureName = "";
            if (structId != ObjectId.Null)
            {
                // The read-only transaction is never committed; disposing it aborts, which loses
                // nothing here.
                using (Commands.doc.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Autodesk.Civil.DatabaseServices.Structure struc = structId.GetObject(OpenMode.ForRead, false, false) as Autodesk.Civil.DatabaseServices.Structure;
                        structureName = struc.Name;
                    }
                    catch (System.Exception ex)
                    {
                        C3d_InfoworksIcm_CoreUi.UiHelper.UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Structure Name", ex.Message + " " + ex.StackTrace);
                    }
                }
            }
            return structureName;
        }

        /// <summary>
        /// gets structures part family name and size concatenated together
        /// </summary>
        /// <param name="structId"></param>
        /// <returns></returns>
        public static string GetStructureFamilyNameAndPartSizeNameConcatenation(ObjectId structId)
        {
            // Same pattern as GetStructureName, but joins family and size with " | ", e.g.
            // "Concrete Manhole | 1200 dia"; ReadStructureFamilyNameAndPartSizeNameConcatenation
            // splits on that same separator.
            string structurePartFamilyNameAndPartSizeNameConcatenated = "";
            if (structId != ObjectId.Null)
            {
                using (Commands.doc.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Autodesk.Civil.DatabaseServices.Structure struc = structId.GetObject(OpenMode.ForRead, false, false) as Autodesk.Civil.DatabaseServices.Structure;
                        structurePartFamilyNameAndPartSizeNameConcatenated = struc.PartFamilyName + " | " + struc.PartSizeName;
                    }
                    catch (System.Exception ex)
                    {
                        C3d_InfoworksIcm_CoreUi.UiHelper.UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Structure Family Name and Part Size Name Concatenation", ex.Message + " " + ex.StackTrace);
                    }
                }
            }
            return structurePartFamilyNameAndPartSizeNameConcatenated;
        }

        /// <summary>
        /// gets structures part family and size from concatenated string
        /// </summary>
        /// <param name="hwNode"></param>
        /// <param name="PartFamilyName"></param>
        /// <param name="PartSizeName"></param>
        private static void ReadStructureFamilyNameAndPartSizeNameConcatenation(HwNodeImport hwNode, ref string PartFamilyName, ref string PartSizeName)
        {
            // Reverses the " | " joining: "Concrete Manhole | 1200 dia" gives family "Concrete
            // Manhole" and size "1200 dia". Any text after a second separator is dropped, because
            // only the first two pieces are read.
            if (hwNode.UserText4 != "")
            {
                if (hwNode.UserText4.Contains(" | "))
                {
                    string[] stringSeparators = new string[] { " | " };
                    string[] results;

                    results = hwNode.UserText4.Split(stringSeparators, StringSplitOptions.None);

                    PartFamilyName = results[0];
                    PartSizeName = results[1];
                    return;
                }
            }

            // Without the separator, or with empty text, both outputs are cleared rather than left
            // at their incoming values.
            PartFamilyName = "";
            PartSizeName = "";
            return;
        }

        /// <summary>
        /// gets structures part family name handle
        /// </summary>
        /// <param name="structId"></param>
        /// <returns></returns>
        public static string GetStructureFamilyHandle(ObjectId structId)
        {
            // Returns the handle of the structure's part family, not of the structure itself, as
            // the handle's string form, or "" for a null id or on error.
            string structurePartFamilyHandle = "";
            if (structId != ObjectId.Null)
            {
                using (Commands.doc.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Autodesk.Civil.DatabaseServices.Structure struc = structId.GetObject(OpenMode.ForRead, false, false) as Autodesk.Civil.DatabaseServices.Structure;
                        // Opens the part family through its id inside the same transaction and
                        // reads its database handle.
                        structurePartFamilyHandle = (struc.PartFamilyId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily).Handle.ToString();
                    }
                    catch (System.Exception ex)
                    {
                        C3d_InfoworksIcm_CoreUi.UiHelper.UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting Structure Handle", ex.Message + " " + ex.StackTrace);
                    }
                }
            }
            return structurePartFamilyHandle;
        }

        /// <summary>
        /// gets structures surface elevation
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="errorList"></param>
        /// <returns></returns>
        public static double GetStructureSurfaceElevation(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            // Falls back to 0 both when no reference surface is set and when the surface cannot
            // give an elevation at the structure's X/Y; each case adds a message to errorList.
            double ground_Level = 0;
            if (structure.RefSurfaceId != ObjectId.Null)
            {
                using (Commands.doc.TransactionManager.StartTransaction())
                {
                    Autodesk.Civil.DatabaseServices.Surface surf = structure.RefSurfaceId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
                    try
                    {
                        // Samples the surface at the structure's plan position only; the
                        // structure's own Z plays no part.
                        ground_Level = surf.FindElevationAtXY(structure.Position.X, structure.Position.Y);
                    }
                    catch (System.Exception ex)
                    {
                        errorList.Add(string.Format(Translation.Error_StructureNoRefSurface, structure.Name, ex.Message));
                    }
                }
            }
            else
            {
                errorList.Add(string.Format(Translation.Error_StructureNoRefSurface, structure.Name));
            }
            return ground_Level;
        }

        /// <summary>
        /// Unlike the ObjectId overload, this overload takes an already-open structure and starts
        /// no transaction, so the caller must hold one. On failure it uses the fixed name "ICM
        /// Structure".
        /// </summary>
        public static string GetStructureName(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            try
            {
                return structure.Name;
            }
            catch (Exception)
            {
                errorList.Add("Error getting structure name. Using ICM Structure instead");
                return "ICM Structure";
            }
        }
        /// <summary>
        /// Like the rim and position getters below, it expects the structure to be open in the
        /// caller's transaction, and it substitutes 0 on failure while naming the structure in the
        /// error message.
        /// </summary>
        public static double GetStructureSumpElevation(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            try
            {
                return structure.SumpElevation;
            }
            catch (Exception)
            {
                errorList.Add($"{structure.Name}: Error getting structure sump elevation. Using 0");
                return 0;
            }
        }
        /// <summary>
        /// Rim elevation is written as the chamber roof on export and read back from ChamberRoof in
        /// UpdateStructureData.
        /// </summary>
        public static double GetStructureRimElevation(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            try
            {
                return structure.RimElevation;
            }
            catch (Exception)
            {
                errorList.Add($"{structure.Name}: Error getting structure rim elevation. Using 0");
                return 0;
            }
        }
        /// <summary>
        /// X and Y are read from Position; these are the same coordinates UpdateStructureData
        /// writes back through Location on import.
        /// </summary>
        public static double GetStructurePostionX(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            try
            {
                return structure.Position.X;
            }
            catch (Exception)
            {
                errorList.Add($"{structure.Name}: Error getting structure position X. Using 0");
                return 0;
            }
        }
        public static double GetStructurePostionY(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            try
            {
                return structure.Position.Y;
            }
            catch (Exception)
            {
                errorList.Add($"{structure.Name}: Error getting structure position Y. Using 0");
                return 0;
            }
        }


        /// <summary>
        /// gets structures C3d network name
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="errorList"></param>
        /// <returns></returns>
        public static string GetStructureNetworkName(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            // Returns "" on failure, so the exported network name field is blank rather than
            // missing.
            try
            {
                return structure.NetworkName;
            }
            catch (Exception)
            {
                errorList.Add($"{structure.Name}: Error getting structure network name.");
                return "";
            }
        }
        
        /// <summary>
        /// Gets structures part family name
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="errorList"></param>
        /// <returns></returns>
        public static string GetStructurePartFamilyName(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            // Its result is written to UserText4 on export and compared against the drawing on
            // import in UpdateStructurePartSize.
            try
            {
                return structure.PartFamilyName;
            }
            catch (Exception)
            {
                errorList.Add($"{structure.Name}: Error getting structure part family name.");
                return "";
            }
        }

        /// <summary>
        /// gets structures part size name
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="errorList"></param>
        /// <returns></returns>
        public static string GetStructurePartSizeName(Autodesk.Civil.DatabaseServices.Structure structure, ref List<string> errorList)
        {
            // Its result goes to UserText5; reading the size can throw for some parts, which the
            // catch handles.
            try
            {
                return structure.PartSizeName;
            }
            catch (Exception)
            {
                // On failure it opens the part family to decide whether to report. Generic
                // families are skipped silently, and every other family type logs an error; the
                // method returns "" in all failure cases.
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = Commands.doc.TransactionManager.StartTransaction())
                {
                    Autodesk.Civil.DatabaseServices.Styles.PartFamily _partFamily = Commands.db.TransactionManager.GetObject(structure.PartFamilyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;
                    if (_partFamily.PartType != PartType.Generic)
                    {
                        errorList.Add($"{structure.Name}: Error getting structure part size name.");
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// preps structure data for export
        /// </summary>
        /// <param name="structId"></param>
        /// <param name="systemType"></param>
        /// <param name="errorList"></param>
        /// <returns></returns>
        public static HwNodeExport PrepareStructureForExport(ObjectId structId, SystemType systemType, IcmConfigStructurePartFamily structConfig, ref List<string> errorList)
        {
            // The transaction keeps the structure open while the getters below read it; it is
            // never committed because nothing is written.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Structure _structure = structId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Structure;

                // A family with no configured match is recorded as an error, but the export goes
                // on using structConfig's node and flood types.
                if (structConfig.ErrorCode == ErrorCodeEnums.StructureFamilyError.NoMatch)
                {
                    C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "PrepareStructureForExport", "No match on Part family, setting error codes");
                    errorList.Add(string.Format(Translation.Error_NoPartFamilyMatch, GetStructureName(_structure, ref errorList), GetStructurePartFamilyName(_structure, ref errorList)));
                }

                // AssetId and NodeId both hold the structure name. UserText1–5 carry the structure
                // handle, network handle, network name, part family name and part size name, so
                // the drawing object and its family and size can be matched again on import.
                HwNodeExport _structObj = new()
                {
                    SystemType = systemType,
                    AssetId = GetStructureName(_structure, ref errorList),
                    ChamberFloor = GetStructureSumpElevation(_structure, ref errorList),
                    ChamberRoof = GetStructureRimElevation(_structure, ref errorList),
                    GroundLevel = GetStructureSurfaceElevation(_structure, ref errorList),
                    NodeId = GetStructureName(_structure, ref errorList),
                    NodeType = structConfig.IcmNodeType,
                    FloodType = structConfig.IcmFloodType,
                    ObjectTable = "hw_node",
                    X = GetStructurePostionX(_structure, ref errorList),
                    Y = GetStructurePostionY(_structure, ref errorList),
                    UserText1 = _structure.Handle.ToString(),
                    UserText2 = Network.GetPipeNetworkHandle(_structure.NetworkId).ToString(),
                    UserText3 = GetStructureNetworkName(_structure, ref errorList),
                    UserText4 = GetStructurePartFamilyName(_structure, ref errorList),
                    UserText5 = GetStructurePartSizeName(_structure, ref errorList)
                };

                // Any unit other than feet is exported as metric metres.
                if (DrawingProperties.GetDrawingUnits() == DrawingUnitType.Feet)
                {
                    _structObj.DwgUnits = C3dUnits.US_Feet;
                }
                else
                {
                    _structObj.DwgUnits = C3dUnits.Metric_Meter;
                }

                return _structObj;
            }
        }

        /// <summary>
        /// uses style info to update structure part size and set style
        /// </summary>
        /// <param name="structId"></param>
        /// <param name="hwNode"></param>
        /// <param name="prtFmlyId"></param>
        /// <param name="prtSizId"></param>
        /// <param name="styleId"></param>
        /// <param name="ruleSetId"></param>
        /// <returns></returns>
        public static bool UpdateStructurePartSize(ObjectId structId, HwNodeImport hwNode, ObjectId prtFmlyId, string prtSizeName,
                                                          ObjectId prtSizId, ObjectId styleId, ObjectId ruleSetId, ObjectId materialId)
        {
            // Opens the structure for write. Changes become permanent only through the Commit
            // inside the inner branch; otherwise disposing the transaction rolls them back.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Structure _structure = structId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Structure;
                try
                {
                    // The first test compares the drawing against the family and size names
                    // exported in UserText4/UserText5. The second test compares it against the
                    // requested target. The swap runs only when both differ. Example: drawing
                    // "A"/"S1" with UserText "A"/"S1" does nothing and returns true. Drawing
                    // "A"/"S1" with UserText "A"/"S2" and target "B"/"S2" swaps the part.
                    if (_structure.PartFamilyName != hwNode.UserText4 || _structure.PartSizeName != hwNode.UserText5)
                    {
                        if (_structure.PartFamilyId != prtFmlyId || _structure.PartSizeName != prtSizeName)
                        {
                            // Style, rule set and material are set after the swap in the same
                            // transaction, so they are kept or discarded together with it.
                            _structure.SwapPartFamilyAndSize(prtFmlyId, prtSizId);
                            _structure.StyleId = styleId;
                            _structure.RuleSetStyleId = ruleSetId;
                            _structure.MaterialId = materialId;
                            tr.Commit();
                        }
                    }
                    // True covers both "updated" and "nothing needed".
                    return true;
                }
                catch (Exception err)
                {
                    // On exception no commit has happened, so the swap and style changes are all
                    // discarded; the error goes to the debug log rather than to the user.
                    C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "UpdateStructurePartSize", "Error updating part size for " + _structure.Name + Environment.NewLine + err.Message + Environment.NewLine + err.StackTrace);
                    return false;
                }
            }
        }

        /// <summary>
        /// updates structure base on other settings - noticed user data not handled via style
        /// </summary>
        /// <param name="structId"></param>
        /// <param name="hwNode"></param>
        /// <param name="prtFmlyId"></param>
        /// <param name="prtSizeName"></param>
        /// <param name="prtSizId"></param>
        /// <returns></returns>
        public static bool UpdateStructureData(ObjectId structId, HwNodeImport hwNode, ObjectId prtFmlyId, string prtSizeName,
                                                          ObjectId prtSizId)
        {
            // The part family and size parameters are not read here; only position and elevations
            // come from hwNode.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Structure _structure = structId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Structure;
                try
                {
                    // The structure's insertion point takes its Z from ChamberRoof, matching the
                    // rim elevation set next; the sump then comes from ChamberFloor.
                    _structure.Location = new Point3d(hwNode.X, hwNode.Y, hwNode.ChamberRoof);
                    _structure.RimElevation = hwNode.ChamberRoof;
                    _structure.SumpElevation = hwNode.ChamberFloor;
                    // All three changes are committed together; if any assignment throws, none of
                    // them is kept.
                    tr.Commit();
                    return true;
                }
                catch (Exception err)
                {
                    // On failure a message box is shown and false is returned; the transaction is
                    // disposed uncommitted.
                    C3d_InfoworksIcm_CoreUi.UiHelper.UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error updating pipe start/end elevations for " + _structure.Name, err.Message);
                    return false;
                }
            }
        }
    }
}
