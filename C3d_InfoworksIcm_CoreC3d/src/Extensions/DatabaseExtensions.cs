/*
 * Makes sure a Database has a named property set definition that holds a given text property, and
 * creates whichever part is missing. The extension method works inside the caller's Transaction. A
 * new definition is added to the dictionary and registered with that transaction. The definition
 * is then looked up again by name, so new and existing definitions take the same path to the
 * property check.
 */
using System;
using System.Collections.Specialized;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using C3d_InfoworksIcm_Core.Logger;
using Autodesk.AutoCAD.EditorInput;

namespace C3d_InfoworksIcm_CoreC3d.Extensions
{
    public static class DatabaseExtensions
    {


        /// <summary>
        /// Returns true only when a property is added, and false when it already exists or when an
        /// exception is caught and logged.
        /// </summary>
        public static bool CreatePropertySetDefinition(this Database db, Transaction tr, string propSetName, string propSetDesc, string propSetAppliesTo, string propSetDefName, string propSetDefDesc)
        {
            try
            {
                DictionaryPropertySetDefinitions dpsd = new DictionaryPropertySetDefinitions(db);
                if (dpsd.Has(propSetName, tr) == false)
                {
                    PropertySetDefinition def = new PropertySetDefinition();
                    def.SetToStandard(db);
                    def.SubSetDatabaseDefaults(db);
                    def.Description = propSetDesc;
                    def.AlternateName = propSetName;
                    def.IsLocked = false;
                    def.IsVisible = true;
                    def.IsWriteable = true;


                    StringCollection coll = new StringCollection();
                    coll.Add(propSetAppliesTo);
                    // Limits which objects the definition applies to, with propSetAppliesTo as the
                    // only entry.
                    def.SetAppliesToFilter(coll, false);
                    dpsd.AddNewRecord(propSetName, def);
                    // Registering the new definition lets the transaction commit or abort it along
                    // with the caller's other changes.
                    tr.AddNewlyCreatedDBObject(def, true);
                }

                ObjectId psDefId = dpsd.GetAt(propSetName);
                PropertySetDefinition psdef = (PropertySetDefinition)psDefId.GetObject(OpenMode.ForRead);

                // Names must match exactly, case included, and a match returns false without
                // changing the definition.
                foreach (PropertyDefinition pdefCheck in psdef.Definitions)
                {
                    if (pdefCheck.Name == propSetDefName)
                    {
                        // It already exists so we are done.
                        return false;
                    }
                }
                // Opened for read for the name check, and only upgraded to write once a property
                // must be added; a definition made above is open for write already.
                if (!psdef.IsWriteEnabled)
                {
                    psdef.UpgradeOpen();
                }
                PropertyDefinition pdef = new PropertyDefinition();
                pdef.SetToStandard(db);
                pdef.SubSetDatabaseDefaults(db);
                pdef.Name = propSetDefName;
                pdef.Description = propSetDefDesc;
                // Every property added here is text-typed.
                pdef.DataType = DataType.Text;
                psdef.Definitions.Add(pdef);
                return true;

            }
            catch (Exception ex)
            {
                Logger.AddToDebugLog(true, "CreatePropertySetDefinition", ex.Message + " " + ex.StackTrace);
                return false;
            }
        }
    }
}
