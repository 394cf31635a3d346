/*
 * Manages AEC property set definitions and the property sets attached to drawing objects in the
 * database held by Commands.db. Definitions are created with a single applies-to class and, where
 * needed, extended with text properties taken from CSV property lists. Attaching a set to an
 * object requires its definition to exist first. ApplyPropertySetDataOnEntities copies imported
 * node and conduit values into the IcmNodeData and IcmConduitData sets of the structures and pipes
 * matched by name, while GetPropertySetDefinitionValueFromEntity reads one value back. The code's
 * own name comparisons are exact when attaching or writing values and case-insensitive when
 * reading.
 */
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using C3d_InfoworksIcm_Core.IcmCsvHandler;
using C3d_InfoworksIcm_Core.IcmObjects;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreC3d.C3D;
using C3d_InfoworksIcm_CoreC3d.Extensions;
using C3d_InfoworksIcm_CoreUi.ViewModels;
using System.Collections.Specialized;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Generic = System.Collections.Generic;

namespace C3d_InfoworksIcm_CoreC3d.ACA
{
    public class PropertySetHelpers
    {
        /// <summary>
        /// Delegates to the CreatePropertySetDefinition extension on Commands.db and commits its
        /// work in one transaction.
        /// </summary>
        public static void CreatePropertySets(string propSetName, string propSetDesc, string propSetAppliesTo, string propSetDefName, string propSetDefDesc)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                Commands.db.CreatePropertySetDefinition(tr, propSetName, propSetDesc, propSetAppliesTo, propSetDefName, propSetDefDesc);
                tr.Commit();
            }
        }

        /// <summary>
        /// Adds a property set definition named propSetName that applies to the class named in
        /// propSetAppliesTo; if a definition with that name already exists, the drawing is left
        /// untouched.
        /// </summary>
        public static void CreatePropertySet(string propSetName, string propSetDesc, string propSetAppliesTo)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    var dic = new DictionaryPropertySetDefinitions(Commands.db);

                    if (dic.Has(propSetName, tr))
                    {
                        // Returning here disposes the transaction without committing it, which
                        // changes nothing because nothing has been modified yet.
                        return;
                    }

                    var def = new PropertySetDefinition();

                    def.SetToStandard(Commands.db);
                    def.SubSetDatabaseDefaults(Commands.db);
                    def.Description = propSetDesc;
                    def.AlternateName = propSetName;
                    def.IsLocked = false;
                    def.IsVisible = true;
                    def.IsWriteable = true;
                    var appliesTo = new StringCollection();
                    appliesTo.Add(propSetAppliesTo);
                    // The filter holds only the one class name passed in, so the definition
                    // targets that class alone.
                    def.SetAppliesToFilter(appliesTo, false);
                    dic.AddNewRecord(propSetName, def);
                    // Registers the new definition with the transaction so the commit below keeps
                    // it.
                    tr.AddNewlyCreatedDBObject(def, true);

                    tr.Commit();
                }
                catch (System.Exception e)
                {
                    // A failure is only logged; the transaction is then disposed without commit,
                    // so the partly built definition is rolled back.
                    Logger.AddToDebugLog(true, "CreatePropertySet", e.Message + " " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Adds a text property for each CSV property whose name is not yet in the named
        /// definition; properties that already exist are left as they are, and a missing definition
        /// makes the call do nothing.
        /// </summary>
        public static void CreatePropertySetDefinitions(string propSetName, Generic.List<CsvProperty> listOfProperties)
        {
            using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
            {
                try
                {
                    var dic = new DictionaryPropertySetDefinitions(Commands.db);

                    if (!dic.Has(propSetName, tr))
                        return;

                    var psdId = dic.GetAt(propSetName);
                    // ObjectId.GetObject opens the object through the top transaction, which is tr
                    // here.
                    var psd = (PropertySetDefinition)psdId.GetObject(OpenMode.ForRead);

                    foreach (var csvProperty in listOfProperties)
                    {
                        bool isMatch = false;

                        foreach (PropertyDefinition definition in psd.Definitions)
                        {
                            // The name match is exact and case-sensitive, so a CSV name Width does
                            // not match an existing property named width.
                            if (definition.Name == csvProperty.PropertyName)
                            {
                                isMatch = true;
                                break;
                            }
                        }

                        if (isMatch)
                            continue;

                        // The definition is upgraded for write only when a new property is about
                        // to be added, so a list with nothing new never opens it for write.
                        if (!psd.IsWriteEnabled)
                        {
                            psd.UpgradeOpen();
                        }

                        var newDef = new PropertyDefinition();
                        newDef.SetToStandard(Commands.db);
                        newDef.SubSetDatabaseDefaults(Commands.db);
                        newDef.Name = csvProperty.PropertyName;
                        newDef.Description = csvProperty.PropertyDesc;
                        // Every added property is a text property, whatever the CSV value holds.
                        newDef.DataType = Autodesk.Aec.PropertyData.DataType.Text;

                        psd.Definitions.Add(newDef);
                    }

                    tr.Commit();
                }
                catch (System.Exception e)
                {
                    // On failure nothing is committed, so none of the properties from this call
                    // are added, not even those processed before the error.
                    Logger.AddToDebugLog(true, "CreatePropertySetDefinitions", e.Message + " " + e.StackTrace);
                    return;
                }
            }
        }

        /// <summary>
        /// Attaches the set whose definition is named PropertySetName to the object unless the
        /// object already carries a set of that definition; if the definition does not exist,
        /// nothing happens.
        /// </summary>
        public static void AddPropertySetToObject(ObjectId selObjId, string PropertySetName)
        {
            var numberApplied = 0;

            using (var tr = Commands.doc.TransactionManager.StartTransaction())
            {
                var pSetDefDic = new DictionaryPropertySetDefinitions(Commands.db);


                if (!pSetDefDic.Has(PropertySetName, tr))
                {
                    // should to create first the property set definition
                    return;
                }

                var psetDefId = pSetDefDic.GetAt(PropertySetName);

                var selObj = (DBObject)selObjId.GetObject(OpenMode.ForRead);
                var availablePSetIds = PropertyDataServices.GetPropertySets(selObj);

                if (availablePSetIds.Count > 0)
                {
                    var alreadyExistingPSet = false;

                    foreach (ObjectId pSetId in availablePSetIds)
                    {
                        var pSet = (PropertySet)pSetId.GetObject(OpenMode.ForRead);

                        // The comparison is exact, so a set whose definition name differs only in
                        // case counts as a different set.
                        if (pSet.PropertySetDefinitionName != PropertySetName) continue;

                        alreadyExistingPSet = true;
                        break;
                    }

                    if (!alreadyExistingPSet)
                    {
                        selObj.UpgradeOpen();
                        PropertyDataServices.AddPropertySet(selObj, psetDefId);
                        numberApplied++;
                    }

                }
                else
                {
                    // An object with no sets at all gets the set attached directly.
                    selObj.UpgradeOpen();
                    PropertyDataServices.AddPropertySet(selObj, psetDefId);
                    numberApplied++;
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Each node is matched to a structure, and each conduit to a pipe, by name; items with no
        /// match are skipped. Every matched object is updated in its own transaction, so a later
        /// failure does not undo earlier updates.
        /// </summary>
        public static void ApplyPropertySetDataOnEntities(VmIcmImport vm)
        {
            foreach (var icmImportedNode in vm.IcmImportedNodes)
            {
                var found = false;
                var entId = Network.GetStructureIdByName(icmImportedNode.Name, ref found);

                if (found)
                {
                    // The dictionary maps property names to string values; keys that match no
                    // property in the set are ignored when writing.
                    var hwObj = icmImportedNode.HwNode.CreatePropertyDictionary();
                    ProcessEntitiesPropertySetsForUpdating(hwObj, entId, "IcmNodeData");
                }
            }

            foreach (var icmImportedConduit in vm.IcmImportedConduits)
            {
                var found = false;
                var entId = Network.GetPipeIdByName(icmImportedConduit.Name, ref found);

                if (found)
                {
                    var hwObj = icmImportedConduit.HwConduit.CreatePropertyDictionary();
                    ProcessEntitiesPropertySetsForUpdating(hwObj, entId, "IcmConduitData");
                }
            }
        }

        /// <summary>
        /// Writes hwObj into the first property set on the entity whose definition is named
        /// propSetName, then stops; an entity without such a set is left unchanged.
        /// </summary>
        private static void ProcessEntitiesPropertySetsForUpdating(Generic.Dictionary<string, string> hwObj, ObjectId entId, string propSetName)
        {
            using (var tr = Commands.db.TransactionManager.StartTransaction())
            {
                var ent = (DBObject)entId.GetObject(OpenMode.ForRead);
                var availablePSetIds = PropertyDataServices.GetPropertySets(ent);

                if (availablePSetIds.Count > 0)
                {
                    foreach (ObjectId pSetId in availablePSetIds)
                    {
                        try
                        {
                            var entPSet = (PropertySet)pSetId.GetObject(OpenMode.ForRead);

                            if (entPSet.PropertySetDefinitionName != propSetName)
                                continue;

                            // Both the entity and the set are opened for write before any value is
                            // set.
                            ent.UpgradeOpen();
                            entPSet.UpgradeOpen();

                            PropertySetDefinition entPropSetDef = null;

                            // If the definition cannot be opened, the loop ends and no values are
                            // written.
                            if (!GetEntityPropertySetDefinitionSet(tr, entPSet, ent, out entPropSetDef))
                                break;

                            WriteDataOnEntityPropSetDefinitions(hwObj, entPropSetDef, entPSet);
                            break;
                        }
                        catch
                        {
                            // An exception while handling one set moves on to the next set on the
                            // entity instead of aborting the whole update.
                            continue;
                        }
                    }

                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Opens the set's definition for read within tr; on failure it logs the error, sets
        /// propSetDef to null and returns false.
        /// </summary>
        private static bool GetEntityPropertySetDefinitionSet(Transaction tr, PropertySet pset, DBObject ent, out PropertySetDefinition propSetDef)
        {
            try
            {
                var propSetDefId = pset.PropertySetDefinition;
                propSetDef = tr.GetObject(propSetDefId, OpenMode.ForRead) as PropertySetDefinition;
                return true;
            }
            catch (System.Exception ex)
            {
                Logger.AddToDebugLog(true, "GetEntityPropertySetDefinitionSet", ex.Message + " " + ex.StackTrace);
                propSetDef = null;
                return false;
            }
        }

        /// <summary>
        /// For each property of the definition, writes the value of the dictionary key with the
        /// same exact name. Keys with no property, and properties with no key, are left alone: for
        /// properties Width and Height and hwObj {Width: 300, Material: PVC}, only Width is set, to
        /// 300.
        /// </summary>
        private static void WriteDataOnEntityPropSetDefinitions(Generic.Dictionary<string, string> hwObj, PropertySetDefinition propSetDef, PropertySet pset)
        {
            foreach (PropertyDefinition PD in propSetDef.Definitions)
            {
                // Searching for the Key in HW created dictionary
                foreach (var kvp in hwObj)
                {
                    if (PD.Name != kvp.Key)
                        continue;

                    // We have found the Key in "Property Set Definitions", now apply the value

                    if (!pset.IsWriteEnabled)
                    {
                        pset.UpgradeOpen();
                    }
                    var propId = pset.PropertyNameToId(PD.Name);
                    try
                    {
                        pset.SetAt(propId, kvp.Value);
                        // After a write the key scan stops, since a dictionary holds each key only
                        // once.
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        // A failed write is reported to the editor and the next property is tried,
                        // so one failure does not stop the other writes.
                        Commands.ed.WriteMessage(System.Environment.NewLine + ex.Message + ex.StackTrace);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the named property in the named set as a string, or an empty string
        /// when the set or the property is missing; both names match case-insensitively.
        /// </summary>
        public static string GetPropertySetDefinitionValueFromEntity(ObjectId entId, string propertysetName, string propertyDefName)
        {
            var data = "";

            // Uses the entity's own database rather than Commands.db, and the transaction is never
            // committed because nothing is written.
            using (var tr = entId.Database.TransactionManager.StartTransaction())
            {
                var ent = (DBObject)tr.GetObject(entId, OpenMode.ForRead);

                // create is false, so reading a value never attaches a missing set.
                var pset = GetPropertySetFromEntity(propertysetName, ent, tr, false);

                if (pset != null)
                {
                    foreach (PropertySetData psetData in pset.PropertySetData)
                    {
                        var propId = psetData.Id;
                        var propName = pset.PropertyIdToName(propId);

                        // The loop does not stop at a match, so if two property names match
                        // case-insensitively, the last one wins.
                        if (propName.ToUpper() == propertyDefName.ToUpper())
                        {
                            psetData.GetData();
                            data = pset.GetAt(propId).ToString();
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Finds the set on ent whose definition name matches case-insensitively. When none exists
        /// and create is true, it attaches one from the definition of that name and looks it up
        /// again. Returns null when no set is found and none could be attached.
        /// </summary>
        private static PropertySet GetPropertySetFromEntity(string propertysetName, DBObject ent, Transaction tran, bool create = true)
        {
            var pset = GetPropertySetFromExistings(ent, propertysetName, tran);

            if (pset == null & create)
            {
                var psetDefId = GetPropertySetDefinitionId(ent.Database, propertysetName);

                if (!psetDefId.IsNull)
                {
                    if (!ent.IsWriteEnabled)
                    {
                        ent.UpgradeOpen();
                    }

                    PropertyDataServices.AddPropertySet(ent, psetDefId);
                    pset = GetPropertySetFromExistings(ent, propertysetName, tran);
                }
            }

            return pset;
        }

        /// <summary>
        /// Returns the first set on ent whose definition name matches case-insensitively, or null
        /// when none matches or an error occurs before a match is found.
        /// </summary>
        private static PropertySet GetPropertySetFromExistings(DBObject ent, string propertysetName, Transaction tran)
        {
            PropertySet pset = null;

            try
            {
                var existPsetIds = PropertyDataServices.GetPropertySets(ent);

                foreach (ObjectId id in existPsetIds)
                {
                    var xpset = tran.GetObject(id, OpenMode.ForRead) as PropertySet;

                    if (xpset.PropertySetDefinitionName.ToUpper() != propertysetName.ToUpper())
                        continue;

                    pset = xpset;
                    break;
                }
            }
            catch
            {
                // ignored
            }

            return pset;
        }

        /// <summary>
        /// Scans the definition names in use case-insensitively and returns the id stored under the
        /// matching spelling, or ObjectId.Null when none matches; for example, a request for
        /// icmnodedata finds IcmNodeData.
        /// </summary>
        private static ObjectId GetPropertySetDefinitionId(Database db, string propertysetName)
        {
            // The using block disposes the dictionary wrapper on both the early return and the
            // fall-through.
            using (DictionaryPropertySetDefinitions pdefDic = new DictionaryPropertySetDefinitions(db))
            {
                foreach (string name in pdefDic.NamesInUse)
                {
                    if (name.ToUpper() != propertysetName.ToUpper())
                        continue;

                    return pdefDic.GetAt(name);
                }
            }

            return ObjectId.Null;
        }
    }
}
