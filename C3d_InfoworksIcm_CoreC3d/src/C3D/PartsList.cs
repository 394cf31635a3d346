/*
 * Resolves Civil 3D parts lists and part families to one concrete part size, handing back its id,
 * name, part style, rules style, material style and pay items through ref parameters. Each public
 * method starts its own transaction on Commands.db and reads objects only for reading; the
 * transaction is disposed without a commit. For pipes, GetPipePartObjIDs first scans every size to
 * find the smallest mismatch against the requested height and width. It then passes those minima
 * to the two FindClosest helpers, which return the first size whose mismatch equals them exactly.
 * All lookups pass the size's material style id through CheckIfMaterialIdIsNull.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using C3d_InfoworksIcm_Core.Logger;
using CivilPartsList = Autodesk.Civil.DatabaseServices.Styles.PartsList;

namespace C3d_InfoworksIcm_CoreC3d.C3D;

public partial class PartsList
{
    /// <summary>
    /// Gives the drawing's collection of parts list ids from the Civil document styles; the handle
    /// lookup below enumerates it.
    /// </summary>
    public static PartsListCollection GetListOfPartsLists()
    {
        return Commands.CivilDoc.Styles.PartsListSet;
    }

    public static CivilPartsList GetPartsList(ObjectId partsListId)
    {
        // Stays null when the id opens as something other than a parts list, because the `as` cast
        // yields null rather than throwing.
        CivilPartsList partsList = null;
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            partsList = transaction.GetObject(partsListId, OpenMode.ForRead) as CivilPartsList;
        }

        return partsList;
    }

    /// <summary>
    /// Any exception maps to an empty string, including the null reference from the `as` cast when
    /// the id is not a parts list, so callers get "" rather than null for a bad id.
    /// </summary>
    public static string GetPartsListName(ObjectId partsListId)
    {
        string name = null;
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            try
            {
                name = (transaction.GetObject(partsListId, OpenMode.ForRead) as CivilPartsList).Name;
            }
            catch (Exception)
            {
                name = "";
            }
        }

        return name;
    }

    public static string GetPartsListHandle(ObjectId partsListId)
    {
        // The handle's ToString form is the same text that GetPartsList(string) compares against,
        // so the two methods round-trip.
        string handle = null;
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            try
            {
                handle = (transaction.GetObject(partsListId, OpenMode.ForRead) as CivilPartsList).Handle.ToString();
            }
            catch (Exception)
            {
                handle = "";
            }
        }

        return handle;
    }
    
    /// <summary>
    /// Linear scan over every parts list in the drawing; the first one whose handle text matches
    /// exactly wins, and null is returned when none matches.
    /// </summary>
    public static CivilPartsList GetPartsList(string handle)
    {
        CivilPartsList partsList = null;
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {            
            foreach (ObjectId listId in GetListOfPartsLists())
            {
                var pl = transaction.GetObject(listId, OpenMode.ForRead) as CivilPartsList;
                if (pl.Handle.ToString() == handle)
                {
                    partsList = pl;
                    break;
                }
            }            
        }

        return partsList;
    }

    /// <summary>
    /// Always takes size index 0 of the family and sets found to true; the body is identical to
    /// GetFirstStructurePartObjId.
    /// </summary>
    public static void GetStructurePartObjIDs(ObjectId prtFmlyId, ref string prtName, ref ObjectId prtSizId, ref ObjectId structStyleId, ref ObjectId ruleId, ref ObjectId materialId, ref string[] payItems, ref bool found)
    {
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            var oPartFamily = transaction.GetObject(prtFmlyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;

            // structures are usually only 1 size
            PartSize oPartSize = oPartFamily[0].GetObject(OpenMode.ForRead) as PartSize;
            prtSizId = oPartSize.ObjectId;
            prtName = oPartSize.Name;
            structStyleId = oPartSize.PartStyleId;
            ruleId = oPartSize.RulesStyleId;
            materialId = CheckIfMaterialIdIsNull(oPartSize.MaterialStyleId);
            payItems = oPartSize.PayItems;
            found = true;
        }
    }

    /// <summary>
    /// Same result as GetStructurePartObjIDs: copies the fields of the family's first size into the
    /// ref outputs and reports found.
    /// </summary>
    public static void GetFirstStructurePartObjId(ObjectId prtFmlyId, ref string prtName, ref ObjectId prtSizId, ref ObjectId structStyleId, ref ObjectId ruleId, ref ObjectId materialId, ref string[] payItems, ref bool found)
    {
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            var oPartFamily = transaction.GetObject(prtFmlyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;

            // structures are usually only 1 size
            var oPartSize = oPartFamily[0].GetObject( OpenMode.ForRead) as PartSize;
            prtSizId = oPartSize.ObjectId;
            prtName = oPartSize.Name;
            structStyleId = oPartSize.PartStyleId;
            ruleId = oPartSize.RulesStyleId;
            materialId = CheckIfMaterialIdIsNull(oPartSize.MaterialStyleId);
            payItems = oPartSize.PayItems;
            found = true;
        }
    }

    /// <summary>
    /// Walks every structure-domain family in the list. Each family whose PartType is Structure
    /// overwrites all outputs, so the last such family in collection order is the one returned.
    /// found is left untouched when none qualifies.
    /// </summary>
    public static void GetStuctureNullPart(ObjectId partsListId, ref string prtName, ref ObjectId prtFmlyId, ref ObjectId prtSizId, ref ObjectId structStyleId, ref ObjectId ruleId, ref ObjectId materialId, ref string[] payItems, ref bool found)
    {
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            var partsList = transaction.GetObject(partsListId, OpenMode.ForRead) as CivilPartsList;
            ObjectIdCollection prtFmlyIds = partsList.GetPartFamilyIdsByDomain(DomainType.Structure);
            {
                foreach (ObjectId structPartId in prtFmlyIds)
                {
                    var structPart = transaction.GetObject(structPartId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;
                    if (structPart.PartType == PartType.Structure)
                    {
                        // structures are usually only 1 size
                        PartSize oPartSize = structPart[0].GetObject(OpenMode.ForRead) as PartSize;
                        // Overwritten on each qualifying family rather than breaking out of the
                        // loop.
                        prtFmlyId = structPart.ObjectId;
                        prtSizId = oPartSize.ObjectId;
                        prtName = oPartSize.Name;
                        structStyleId = oPartSize.PartStyleId;
                        ruleId = oPartSize.RulesStyleId;
                        materialId = CheckIfMaterialIdIsNull(oPartSize.MaterialStyleId);
                        payItems = oPartSize.PayItems;
                        found = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the size of a pipe family nearest the requested dimensions. Round families match on
    /// height alone. Other shapes match on width plus either the WidthHeight or the Height field.
    /// When no match can be computed, it falls back to the family's first size and sets found to
    /// false.
    /// </summary>
    public static void GetPipePartObjIDs(ObjectId prtFmlyId, double partHeight, double partWidth, ref string prtName, ref ObjectId prtSizId, ref ObjectId structStyleId, ref ObjectId ruleId, ref ObjectId materialId, ref string[] payItems, ref bool found)
    {
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            var oPartFamily = transaction.GetObject(prtFmlyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;
            // pipes may be a range of sizes, using pipe headings tend to be pretty consistent in description so matching is possible number for number
            // Examining some part catalogs, if a height and width is given then it is consistent in height width order, but there could be sizes skipped in the catalog
            // The section type determines which entries in the data record table that schedule tables see, so its OK to look in the data item table rather than specify a specific data item value
            List<double> heightMismatches = new List<double>();
            // Each list gets one entry per matching data field across all sizes, so its Min() is
            // the best mismatch over the whole family. An empty list makes Min() throw, which
            // drives the fallbacks below.
            List<double> widthMismatches = new List<double>();
            List<double> heightWidthMismatches = new List<double>();
      
            // find mismatch amount for closest matching size...
            for (int size = 0; size <= oPartFamily.PartSizeCount - 1; size++)
            {
                var partSize = oPartFamily[size].GetObject(OpenMode.ForRead) as PartSize;
                PartDataField[] dataFields = partSize.SizeDataRecord.GetAllDataFields();

                for (int df = 0; df < dataFields.Length; df++)
                {
                    Logger.AddToDebugLog(true, "GetPipePartObjIDs", "Part Context:" + dataFields[df].Context);
                    switch (dataFields[df].Context)
                    {
                        case PartContextType.Height:
                            double height = 0;
                            // A value that fails to parse leaves height at 0, so it counts as a
                            // mismatch of partHeight itself.
                            double.TryParse(dataFields[df].Value.ToString(), out height);
                            heightMismatches.Add(Math.Abs(height - partHeight));
                            break;

                        case PartContextType.Width:
                            double width = 0;
                            double.TryParse(dataFields[df].Value.ToString(), out width);
                            widthMismatches.Add(Math.Abs(width - partWidth));
                            break;

                        case PartContextType.WidthHeight:
                            double widthHeight = 0;
                            double.TryParse(dataFields[df].Value.ToString(), out widthHeight);
                            // WidthHeight values are measured against partHeight, not partWidth;
                            // this list feeds the height side of the non-round match.
                            heightWidthMismatches.Add(Math.Abs(widthHeight - partHeight));
                            break;
            
                    }
                }
            }
            ObjectId objId = ObjectId.Null;
            Logger.AddToDebugLog(true, "GetPipePartObjIDs", $"Finding closest size for: {oPartFamily.Name} {oPartFamily.SweptShape}");
            // For round sections only the height mismatches matter. A family with no Height fields
            // makes Min() throw, and the catch then returns the first size with found set to
            // false.
            if (oPartFamily.SweptShape == SweptShapeType.Round)
            {
                try
                {
                    objId = FindClosestMatchingDiameterPipe(oPartFamily, partHeight, heightMismatches.Min());
                    found = true;
                }
                catch (Exception e)
                {
                    found = false;
                    objId = oPartFamily[0];
                    C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "GetPipePartObjIDs", "Error finding closest diameter size: " + e.Message + Environment.NewLine + e.StackTrace);
                }
            }
            else
            {
                try
                {
                    // First attempt uses the WidthHeight minimum. If the family has no WidthHeight
                    // fields, Min() throws and the retry uses the Height minimum instead. If that
                    // also throws, the first size is used and found is false.
                    objId = FindClosestMatchingHeightWidthPipe(oPartFamily, partHeight, partWidth, heightWidthMismatches.Min(), widthMismatches.Min());                    
                    found = true;
                }
                catch (Exception)
                {
                    try
                    {
                        objId = FindClosestMatchingHeightWidthPipe(oPartFamily, partHeight, partWidth, heightMismatches.Min(), widthMismatches.Min());
                        found = true;
                    }
                    catch (Exception ex)
                    {
                        found = false;
                        objId = oPartFamily[0];
                        C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "GetPipePartObjIDs", "Error finding closest height/width size: " + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }
            }

            // To shorten the geom values only want the value of pipe part name, and not WIDTH=3.5"mmmX HEIGHT=3.5"
            PartSize oPartSize = objId.GetObject(OpenMode.ForRead) as PartSize;                
            // The chosen size is opened through ObjectId.GetObject, which reads it within the
            // transaction still open in this method.
            prtName = oPartSize.Name;
            prtSizId = objId;
            structStyleId = oPartSize.PartStyleId;
            ruleId = oPartSize.RulesStyleId;
            materialId = CheckIfMaterialIdIsNull(oPartSize.MaterialStyleId);
            payItems = oPartSize.PayItems;
            C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "GetPipePartObjIDs", "Returning Part Size: " + prtName);
        }
    }

    /// <summary>
    /// Takes size index 0 with no dimension matching and always reports found.
    /// </summary>
    public static void GetFirstPipePartObjId(ObjectId prtFmlyId, ref string prtName, ref ObjectId prtSizId, ref ObjectId structStyleId, ref ObjectId ruleId, ref ObjectId materialId, ref string[] payItems, ref bool found)
    {
        using (Transaction transaction = Commands.db.TransactionManager.StartTransaction())
        {
            var oPartFamily = transaction.GetObject(prtFmlyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;

            // there maybe only 1 size, but just in case get the first matching size...
            var oPartSize = oPartFamily[0].GetObject(OpenMode.ForRead) as PartSize;
           
            prtSizId = oPartSize.ObjectId;
            prtName = oPartSize.Name;
            structStyleId = oPartSize.PartStyleId;
            ruleId = oPartSize.RulesStyleId;
            materialId = CheckIfMaterialIdIsNull(oPartSize.MaterialStyleId);
            payItems = oPartSize.PayItems;
            found = true;
        }
    }

    /// <summary>
    /// Returns the first size, in index order, whose height mismatch equals minValue exactly. Exact
    /// equality holds because the caller computed minValue with the same parse and subtraction.
    /// Continuing the example above, the 450 size matches 50 and wins. Ties go to the lowest index,
    /// and the first size is the default when nothing matches.
    /// </summary>
    private static ObjectId FindClosestMatchingDiameterPipe(Autodesk.Civil.DatabaseServices.Styles.PartFamily oPartFamily,double partHeight, double minValue)
    {
        ObjectId objId = oPartFamily[0];
        bool found = false;
        // there maybe only 1 or a range of sizes, find the size closest in diameter
        for (int size = 0; size <= oPartFamily.PartSizeCount - 1; size++)
        {
            var partSize = oPartFamily[size].GetObject(OpenMode.ForRead) as PartSize;
            PartDataField[] dataFields = partSize.SizeDataRecord.GetAllDataFields();

            for (int df = 0; df < dataFields.Length; df++)
            {
                switch (dataFields[df].Context)
                {
                    case PartContextType.Height:
                        double height = 0;
                        double.TryParse(dataFields[df].Value.ToString(), out height);
                        C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingDiameterPipe", $"****Testing Part Sizes to find closest match - TryDia: {height} MinDia: {minValue}");
                        if (Math.Abs(height - partHeight) == minValue)
                        {
                            objId = partSize.ObjectId;
                            found = true;
                            C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingDiameterPipe", $"*****Found match, using - TryDia: {height}");
                        }
                        break;
                }
            }
            if (found)
                break;
        }

        return objId;
    }

    /// <summary>
    /// A size is accepted only when one of its Width fields equals the minimum width mismatch and
    /// its height field equals the minimum height mismatch. Both minima are taken independently
    /// across all sizes. For example, sizes (w600, h300) and (w900, h450) with a request of w900,
    /// h300 give both minima 0, but no single size meets both, so the first size is returned.
    /// </summary>
    private static ObjectId FindClosestMatchingHeightWidthPipe(Autodesk.Civil.DatabaseServices.Styles.PartFamily oPartFamily, double partHeight, double partWidth, double minHeightValue, double minWidthValue)
    {
        ObjectId objId = oPartFamily[0];
        bool found = false;
        // there maybe only 1 or a range of sizes, find the size closest in width and height
        for (int size = 0; size <= oPartFamily.PartSizeCount - 1; size++)
        {
            var partSize = oPartFamily[size].GetObject(OpenMode.ForRead) as PartSize;
            var dataRecord = partSize.SizeDataRecord;
            PartDataField[] dataFields = dataRecord.GetAllDataFields();
            for (int df = 0; df < dataFields.Length; df++)
            {
                // Reset for every data field, so only the Width field currently being examined can
                // trigger the height check.
                bool widthFound = false;
                switch (dataFields[df].Context) {
                    case PartContextType.Width:
                        double width = 0;
                        double.TryParse(dataFields[df].Value.ToString(), out width);
                        C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingHeightWidthPipe", $"****Testing Part Sizes to find closest match - TryWidth: {width} MinWidth: {minWidthValue}");   
                        if (Math.Abs(width - partWidth) == minWidthValue)
                        {
                            widthFound = true;
                            C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingHeightWidthPipe", $"*****Found match, using - TryWidth: {width}");                            
                        }
                        if (widthFound)
                        {
                            try { 
                                double height = 0;
                                // Prefers the size's WidthHeight field; if reading it throws, the
                                // catch below repeats the same test against the Height field.
                                double.TryParse(dataRecord.GetDataFieldBy(PartContextType.WidthHeight).Value.ToString(), out height);
                                C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingHeightWidthPipe", $"****Testing Part Sizes to find closest match - TryHeight: {height} MinHeight: {minHeightValue}");
                                // Exact comparison against the caller's minimum; minHeightValue
                                // came from either WidthHeight or Height mismatches, depending on
                                // which attempt the caller is making.
                                if (Math.Abs(height - partHeight) == minHeightValue)
                                {
                                    objId = partSize.ObjectId;
                                    found = true;
                                    C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingHeightWidthPipe", $"*****Found match, using - TryHeight: {height}");
                                }
                            }
                            catch (Exception e)
                            {
                                double widthHeight = 0;
                                double.TryParse(dataRecord.GetDataFieldBy(PartContextType.Height).Value.ToString(), out widthHeight);
                                C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingHeightWidthPipe", $"****Testing Part Sizes to find closest match - TryWidthHeight: {widthHeight} MinWidthHeight: {minHeightValue} {e.Message}{Environment.NewLine}{e.StackTrace}");
                                // Fallback path: the Height field stands in for WidthHeight. If
                                // this read also throws, the exception propagates to the caller's
                                // catch.
                                if (Math.Abs(widthHeight - partHeight) == minHeightValue)
                                {
                                    objId = partSize.ObjectId;
                                    found = true;
                                    C3d_InfoworksIcm_Core.Logger.Logger.AddToDebugLog(true, "FindClosestMatchingHeightWidthPipe", $"*****Found match, using - TryWidthHeight: {widthHeight}");
                                }
                            }
                        }                        
                        break;
                }
            }
            // Stops at the first accepted size, so later sizes with equal mismatches are never
            // chosen.
            if (found)
                break;
        }

        return objId;
    }

    /// <summary>
    /// A size with no material style, or one whose style was erased, gives ObjectId.Null.
    /// </summary>
    private static ObjectId CheckIfMaterialIdIsNull(ObjectId materialId)
    {
        return materialId.IsNull || materialId.IsErased ? ObjectId.Null : materialId;
    }
}
