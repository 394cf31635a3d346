/*
 * Reads part families from a Civil 3D parts list through transactions started on Commands.db, and
 * returns the families or their ids to code choosing what to place in a pipe network. Families are
 * split by DomainType, and the structure and pipe methods run the same scan over
 * GetPartFamilyIdsByDomain. The name lookups stop at the first match and set a ref flag. When no
 * name matches, they fall back to the domain's first family, so the caller receives a family
 * either way and learns from the flag whether it was the one requested. No method writes to the
 * drawing, and every transaction ends without Commit.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using System;

namespace C3d_InfoworksIcm_CoreC3d.C3D
{
    public class PartFamily
    {
        /// <summary>
        /// Returns ids rather than opened families, so the caller opens each one in its own
        /// transaction.
        /// </summary>
        public static ObjectIdCollection GetStructurePartFamilies(ObjectId partsListId)
        {
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Structure);
                return fams;
            }
        }

        public static ObjectIdCollection GetPipePartFamilies(ObjectId partsListId)
        {
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Pipe);
                return fams;
            }
        }

        /// <summary>
        /// fnd is only ever set to true, so the caller must initialise it to false. Example: with
        /// families "A" and "B" and name "C", the method returns "A" with fnd still false.
        /// </summary>
        public static Autodesk.Civil.DatabaseServices.Styles.PartFamily GetStructurePartFamily(ObjectId partsListId, String structFamilyName, ref Boolean fnd)
        {
            Autodesk.Civil.DatabaseServices.Styles.PartFamily fam = null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Structure);
                for (int n = 0; n < fams.Count; n++)
                {
                    Autodesk.Civil.DatabaseServices.Styles.PartFamily fam1 = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[n], OpenMode.ForRead);
                    if (fam1.Name == structFamilyName)
                    {
                        fam = fam1;
                        fnd = true;
                        break;
                    }
                }
                // When the structure domain is empty, indexing fams[0] throws. If the caller
                // passed fnd as true and nothing matched, the fallback is skipped and null is
                // returned.
                if (!fnd) fam = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[0], OpenMode.ForRead);
            }
            return fam;
        }

        /// <summary>
        /// Takes the first structure family in GetPartFamilyIdsByDomain order. Like the fallback
        /// above, it throws when the domain is empty.
        /// </summary>
        public static Autodesk.Civil.DatabaseServices.Styles.PartFamily GetFirstStructurePartFamily(ObjectId partsListId)
        {
            Autodesk.Civil.DatabaseServices.Styles.PartFamily fam = null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Structure);
                fam = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[0], OpenMode.ForRead);
            }
            return fam;
        }

        /// <summary>
        /// The loop has no break, so when several families are null structures the last one wins.
        /// The method returns null when there is none.
        /// </summary>
        public static Autodesk.Civil.DatabaseServices.Styles.PartFamily GetNullStructurePartFamily(ObjectId partsListId)
        {
            Autodesk.Civil.DatabaseServices.Styles.PartFamily fam = null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Structure);
                for (int n = 0; n < fams.Count; n++)
                {
                    Autodesk.Civil.DatabaseServices.Styles.PartFamily fam1 = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[n], OpenMode.ForRead);
                    if (fam1.PartType == PartType.NullStructure)
                    {
                        fam = fam1;
                    }
                }
            }
            return fam;
        }

        /// <summary>
        /// Applies the name match, fnd rule and first-family fallback of GetStructurePartFamily to
        /// the pipe domain, including the throw on an empty domain.
        /// </summary>
        public static Autodesk.Civil.DatabaseServices.Styles.PartFamily GetPipePartFamily(ObjectId partsListId, String pipeFamilyName, ref Boolean fnd)
        {
            Autodesk.Civil.DatabaseServices.Styles.PartFamily fam = null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Pipe);
                for (int n = 0; n < fams.Count; n++)
                {
                    Autodesk.Civil.DatabaseServices.Styles.PartFamily fam1 = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[n], OpenMode.ForRead);
                    if (fam1.Name == pipeFamilyName)
                    {
                        fam = fam1;
                        fnd = true;
                        break;
                    }
                }
                if (!fnd) fam = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[0], OpenMode.ForRead);
            }
            return fam;
        }

        public static Autodesk.Civil.DatabaseServices.Styles.PartFamily GetFirstPipePartFamily(ObjectId partsListId)
        {
            Autodesk.Civil.DatabaseServices.Styles.PartFamily fam = null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(DomainType.Pipe);
                fam = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[0], OpenMode.ForRead);
            }
            return fam;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the id refers to an object that is not a
        /// PartFamily.
        /// </summary>
        public static Autodesk.Civil.DatabaseServices.Styles.PartFamily GetPartFamily(ObjectId partFamilyId)
        {
            Autodesk.Civil.DatabaseServices.Styles.PartFamily fam = null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                fam = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(partFamilyId, OpenMode.ForRead);
            }
            return fam;
        }

        /// <summary>
        /// Matches on family Name within the chosen domain and returns ObjectId.Null when nothing
        /// matches. There is no found flag, so callers test IsNull.
        /// </summary>
        public static ObjectId GetPartFamilyIdByHandle(ObjectId partsListId, DomainType domainType, String name)
        {
            ObjectId id = ObjectId.Null;
            using (Transaction tr = Commands.db.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PartsList P = (Autodesk.Civil.DatabaseServices.Styles.PartsList)tr.GetObject(partsListId, OpenMode.ForRead);
                ObjectIdCollection fams = P.GetPartFamilyIdsByDomain(domainType);
                for (int n = 0; n < fams.Count; n++)
                {
                    Autodesk.Civil.DatabaseServices.Styles.PartFamily fam1 = (Autodesk.Civil.DatabaseServices.Styles.PartFamily)tr.GetObject(fams[n], OpenMode.ForRead);
                    if (fam1.Name == name)
                    {
                        id = fam1.ObjectId;
                        break;
                    }
                }
            }
            return id;
        }
    }
}
