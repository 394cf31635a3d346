/*
 * Wraps pipe-network lookups and edits in the Civil 3D drawing reached through Commands.CivilDoc
 * and Commands.doc. Each method starts and ends its own short transaction, so callers pass
 * ObjectIds between calls rather than holding objects open. For example, GetPipeNetwork yields a
 * network id that SetNetworkPartsList, AddStructureToNetwork and the pipe adders then take. Name
 * lookups scan networks, structures or pipes in collection order, stop at the first match and
 * report success through a ref flag. Failure handling differs by method: some log, some show a
 * message box, some return Null or an empty string, and the rest let the exception reach the
 * caller.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreUi.UiHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace C3d_InfoworksIcm_CoreC3d.C3D
{
    public class Network
    {
        /// <summary>
        /// Returns true when the name cannot be used for a new network, either because an existing
        /// network already has it or because Network.Create throws on it; false means a network
        /// could be created with that name.
        /// </summary>
        public static Boolean CheckIfValidNetworkName(String name)
        { 
            //Check if network name already exists
            foreach (ObjectId id in Commands.CivilDoc.GetPipeNetworkIds())
            {
                // Each network is read in its own transaction, and the using block still disposes
                // it when the method returns from inside the loop.
                using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)id.GetObject(OpenMode.ForRead);
                    if (N.Name == name) return true;
                }
            }

            //Test is network name is valid
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    ObjectId netId = ObjectId.Null;
                    String netName = name;
                    // Creating a network is the test itself. The name is copied into netName so
                    // that anything Create writes back through ref does not reach the caller's
                    // argument.
                    netId = Autodesk.Civil.DatabaseServices.Network.Create(Commands.CivilDoc, ref netName);
                    // Disposing without Commit aborts the transaction, which rolls back the
                    // changes made during it, including the trial network.
                    tr.Dispose();
                    return false; //can create network name
                }
                catch (System.Exception)
                {
                    tr.Dispose();
                    // Any exception from Create, not only a rejected name, is reported as the name
                    // being unusable.
                    return true; //can not create network name
                }
            }
        }

        /// <summary>
        /// Function to get a network, create it if does not exist
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static ObjectId GetPipeNetwork(ref String name)
        {
            ObjectId netId = ObjectId.Null;
            // The flag separates the two outcomes, because netId starts as Null either way.
            Boolean fnd = false;
            //Find network by name
            ObjectIdCollection ids = Commands.CivilDoc.GetPipeNetworkIds();
            foreach (ObjectId id in ids)
            {
                using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)id.GetObject(OpenMode.ForRead);
                    if (N.Name == name)
                    {
                        netId = id;
                        fnd = true;
                        break;
                    }
                }
            }

            if (!fnd)
            {
                // Create runs outside any transaction started here. Because name is passed by ref,
                // the caller's string ends up holding whatever Create writes back. Example:
                // calling twice with "Storm" creates the network on the first call, and the second
                // call finds it by name and returns the same id, provided Create kept the name.
                netId = Autodesk.Civil.DatabaseServices.Network.Create(Commands.CivilDoc, ref name);
            }
            return netId;
        }

        /// <summary>
        /// Collects every network in GetPipeNetworkIds order and returns an empty collection when
        /// the drawing has none.
        /// </summary>
        public static ObservableCollection<Autodesk.Civil.DatabaseServices.Network> GetPipeNetworks()
        {
            ObservableCollection<Autodesk.Civil.DatabaseServices.Network> networks = new ObservableCollection<Autodesk.Civil.DatabaseServices.Network>();
            ObjectIdCollection ids = Commands.CivilDoc.GetPipeNetworkIds();
            foreach (ObjectId id in ids)
            {
                using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)id.GetObject(OpenMode.ForRead);
                    networks.Add(N);
                }
            }
            return networks;
        }

        /// <summary>
        /// A Handle stays the same when the drawing is saved and reopened, whereas an ObjectId is
        /// valid only for the current session.
        /// </summary>
        public static Handle GetPipeNetworkHandle(ObjectId netId)
        {

            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                return N.Handle;
            }
        }

        public static void SetNetworkPartsList(ObjectId netId, ObjectId partsListId)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForWrite);
                N.PartsListId = partsListId;
                // Without Commit, disposing the transaction would undo the PartsListId assignment.
                tr.Commit();
            }
        }

        /// <summary>
        /// Any failure to open the network returns ObjectId.Null instead of throwing, so callers
        /// test IsNull.
        /// </summary>
        public static ObjectId GetPartsListIdFromNetwork(ObjectId netId)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                    return N.PartsListId;
                }
                catch (System.Exception)
                {
                    return ObjectId.Null;
                }
            }
        }

        public static String GetPartsListNameFromNetwork(ObjectId netId)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                    return N.PartsListName;
                }
                catch (System.Exception)
                {
                    // Any exception yields an empty string, so the caller cannot tell a failure
                    // from a network whose parts-list name is empty.
                    return "";
                }
            }
        }

        /// <summary>
        /// The applyRules argument is passed on, so the layout rules run only when it is true.
        /// </summary>
        public static void AddStructureToNetwork(ObjectId netId, ObjectId partFamilyId, ObjectId partSizeId, Point3d loc, double rot, ref ObjectId structId, Boolean applyRules)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForWrite);
                    N.AddStructure(partFamilyId, partSizeId, loc, rot, ref structId, applyRules);
                    // Commit runs only when AddStructure succeeds. On an exception the message and
                    // stack trace are logged, and the uncommitted transaction is aborted on
                    // dispose.
                    tr.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.AddToDebugLog(true, "AddStructureToNetwork", "Error adding structure " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        public static void AddLinePipeToNetwork(ObjectId netId, ObjectId partFamilyId, ObjectId partSizeId, LineSegment3d crv, ref ObjectId pipeId, Boolean applyRules)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForWrite);
                    // AddLinePipe fills pipeId through ref, whereas the curve variant below takes
                    // the id from a return value.
                    N.AddLinePipe(partFamilyId, partSizeId, crv, ref pipeId, applyRules);
                }
                catch (System.Exception ex)
                {
                    Logger.AddToDebugLog(true, "AddLinePipeToNetwork", "Error adding line pipe. " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                // Commit sits after the catch, so it runs whether or not AddLinePipe threw.
                tr.Commit();
            }
        }


        public static void AddCurvePipeToNetwork(ObjectId netId, ObjectId partFamilyId, ObjectId partSizeId, Autodesk.Civil.DatabaseServices.PipeCurveGeometry crv, ref ObjectId pipeId, Boolean applyRules)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForWrite);
                    // If AddCurvePipe throws, the assignment never happens and pipeId keeps the
                    // value the caller passed in.
                    pipeId = N.AddCurvePipe(partFamilyId, partSizeId, crv, applyRules);
                }
                catch (System.Exception ex)
                {
                    Logger.AddToDebugLog(true, "AddCurvePipeToNetwork", "Error adding curved pipe. " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                tr.Commit();
            }

        }

        /// <summary>
        /// Searches only the given network. found is only ever set to true, so the caller must
        /// initialise it to false. With no match the method returns ObjectId.Null and leaves found
        /// unchanged.
        /// </summary>
        public static ObjectId GetStructureIdByName(ObjectId netId, String name, ref Boolean found)
        {
            ObjectId id = ObjectId.Null;
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                ObjectIdCollection ids = N.GetStructureIds();
                for (int n = 0; n < ids.Count; n++)
                {
                    Autodesk.Civil.DatabaseServices.Structure S = (Autodesk.Civil.DatabaseServices.Structure) ids[n].GetObject(OpenMode.ForRead);
                    if (S.Name == name)
                    {
                        id = S.ObjectId;
                        found = true;
                        break;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Scans every network in GetPipeNetworkIds order inside a single transaction and returns
        /// the first structure whose name matches.
        /// </summary>
        public static ObjectId GetStructureIdByName(String name, ref Boolean found)
        {
            ObjectId id = ObjectId.Null;
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                ObjectIdCollection networkIds = Commands.CivilDoc.GetPipeNetworkIds();
                foreach (ObjectId networkId in networkIds)
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)networkId.GetObject(OpenMode.ForRead);
                    ObjectIdCollection ids = N.GetStructureIds();
                    for (int n = 0; n < ids.Count; n++)
                    {
                        Autodesk.Civil.DatabaseServices.Structure S = (Autodesk.Civil.DatabaseServices.Structure)ids[n].GetObject(OpenMode.ForRead);
                        if (S.Name == name)
                        {
                            id = S.ObjectId;
                            found = true;
                            break;
                        }
                    }
                    // The inner break leaves only the structure loop, so this check stops the
                    // network loop too. If the caller passes found already true, the scan stops
                    // after the first network even without a match.
                    if (found) break;
                }
            }

            return id;
        }

        /// <summary>
        /// Pipes are searched separately from structures, so a pipe and a structure that share a
        /// name never match each other here.
        /// </summary>
        public static ObjectId GetPipeIdByName(String name, ref Boolean found)
        {
            ObjectId id = ObjectId.Null;
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                ObjectIdCollection networkIds = Commands.CivilDoc.GetPipeNetworkIds();
                foreach (ObjectId networkId in networkIds)
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)networkId.GetObject(OpenMode.ForRead);
                    ObjectIdCollection ids = N.GetPipeIds();
                    for (int n = 0; n < ids.Count; n++)
                    {
                        Autodesk.Civil.DatabaseServices.Pipe P = (Autodesk.Civil.DatabaseServices.Pipe)ids[n].GetObject(OpenMode.ForRead);
                        if (P.Name == name)
                        {
                            id = P.ObjectId;
                            found = true;
                            break;
                        }
                    }
                    if (found) break;
                }
            }

            return id;
        }

        public static ObjectIdCollection GetStructureIdsFromNetwork(ObjectId netId)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                ObjectIdCollection ids = N.GetStructureIds();
                // The ids stay usable after the transaction is disposed, because ObjectIds are not
                // tied to the transaction that read them.
                return ids;
            }
        }

        public static ObjectIdCollection GetPipeIdsFromNetwork(ObjectId netId)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                ObjectIdCollection ids = N.GetPipeIds();
                return ids;
            }
        }

        /// <summary>
        /// Adds one entry per pipe and keeps duplicates: three pipes of the same family give three
        /// identical entries. On an error a message box is shown and the names gathered so far are
        /// returned.
        /// </summary>
        public static List<String> GetListOfPipeFamiliesUsed(ObjectId netId)
        {
            List<String> fams = new List<String>();
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                    ObjectIdCollection ids = N.GetPipeIds();
                    foreach (ObjectId id in ids)
                    {
                        Autodesk.Civil.DatabaseServices.Pipe pipe = (Autodesk.Civil.DatabaseServices.Pipe)id.GetObject(OpenMode.ForRead);
                        fams.Add(pipe.PartFamilyName);
                    }
                }
                catch (System.Exception ex)
                {
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting list of Pipe Families", ex.Message + " " + ex.StackTrace);
                }
            }

            return fams;
        }

        /// <summary>
        /// Follows the same rules as the pipe version but reads structures, so duplicates are kept
        /// and a partial list is returned after an error.
        /// </summary>
        public static List<String> GetListOfStructureFamiliesUsed(ObjectId netId)
        {
            List<String> fams = new List<String>();

            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Network N = (Autodesk.Civil.DatabaseServices.Network)netId.GetObject(OpenMode.ForRead);
                    ObjectIdCollection ids = N.GetStructureIds();
                    foreach (ObjectId id in ids)
                    {
                        Autodesk.Civil.DatabaseServices.Structure structure = (Autodesk.Civil.DatabaseServices.Structure)id.GetObject(OpenMode.ForRead);
                        fams.Add(structure.PartFamilyName);
                    }

                }
                catch (System.Exception ex)
                {
                    UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, "Error getting list of Structure Families", ex.Message + " " + ex.StackTrace);
                }
            }

            return fams;
        }
    }
}
