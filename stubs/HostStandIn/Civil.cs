// Stand-in for the civil host's API (see README): parts lists, pipe networks and surfaces of the
// in-memory drawing, not the host.
using System.Collections;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        public static CivilDocument ActiveDocument => CivilDocument.GetCivilDocument(Application.DocumentManager.MdiActiveDocument.Database);
    }

    /// <summary>
    /// The civil side of one drawing: its parts lists, pipe networks and settings.
    /// </summary>
    public class CivilDocument
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Database, CivilDocument> Documents = new();

        private CivilDocument(Database database)
        {
            Database = database;
            Styles = new StylesRoot(database);
        }

        internal Database Database { get; }

        internal List<ObjectId> NetworkIds { get; } = new List<ObjectId>();

        public static CivilDocument GetCivilDocument(Database database) => Documents.GetValue(database, db => new CivilDocument(db));

        public StylesRoot Styles { get; }

        public SettingsRoot Settings { get; } = new SettingsRoot();

        public ObjectIdCollection GetPipeNetworkIds() => new ObjectIdCollection(NetworkIds.Where(id => !id.IsErased));
    }
}

namespace Autodesk.Civil.Settings
{
    public enum DrawingUnitType
    {
        Feet,
        Meters
    }

    public class SettingsRoot
    {
        public SettingsDrawing DrawingSettings { get; } = new SettingsDrawing();
    }

    public class SettingsDrawing
    {
        public SettingsUnitZone UnitZoneSettings { get; } = new SettingsUnitZone();
    }

    public class SettingsUnitZone
    {
        /// <summary>
        /// Drawing units start as metres here and change only when set. In Civil 3D they come from
        /// the drawing's own settings.
        /// </summary>
        public DrawingUnitType DrawingUnits { get; set; } = DrawingUnitType.Meters;
    }
}

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class StylesRoot
    {
        internal StylesRoot(Database database) { PartsListSet = new PartsListCollection(database); }

        public PartsListCollection PartsListSet { get; }
    }

    public class PartsListCollection : IEnumerable<ObjectId>
    {
        private readonly Database _database;
        private readonly List<ObjectId> _ids = new List<ObjectId>();

        internal PartsListCollection(Database database) { _database = database; }

        public ObjectId Add(string name)
        {
            var id = _database.AddDBObject(new PartsList { Name = name });
            _ids.Add(id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => _ids.Where(id => !id.IsErased).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PartsList : DBObject
    {
        private readonly List<ObjectId> _families = new List<ObjectId>();

        public string Name { get; set; }

        /// <summary>
        /// Adds the family to the drawing and to this list.
        /// </summary>
        public ObjectId AddPartFamily(PartFamily family)
        {
            var id = Database.AddDBObject(family);
            _families.Add(id);
            return id;
        }

        public ObjectIdCollection GetPartFamilyIdsByDomain(DomainType domain) =>
            new ObjectIdCollection(_families.Where(id => !id.IsErased && ((PartFamily)id.GetObject(OpenMode.ForRead)).Domain == domain));
    }

    /// <summary>
    /// A family of part sizes; the indexer gives the id of each size.
    /// </summary>
    public class PartFamily : DBObject
    {
        private readonly List<ObjectId> _sizes = new List<ObjectId>();

        public string Name { get; set; }

        public DomainType Domain { get; set; }

        public PartType PartType { get; set; }

        public SweptShapeType SweptShape { get; set; }

        public int PartSizeCount => _sizes.Count;

        public ObjectId this[int index] => _sizes[index];

        public ObjectId AddPartSize(PartSize size)
        {
            var id = Database.AddDBObject(size);
            _sizes.Add(id);
            return id;
        }
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    public enum DomainType
    {
        Pipe,
        Structure
    }

    public enum PartType
    {
        Pipe,
        Structure,
        NullStructure,
        Generic
    }

    public enum SweptShapeType
    {
        Round,
        Circular,
        Rectangular,
        BoxCulvert,
        BoxSewer,
        Egg,
        EggSewer,
        HorseShoe,
        Elliptical
    }

    public enum PartContextType
    {
        Height,
        Width,
        WidthHeight,
        Wall,
        Material
    }

    public enum ConnectorPositionType
    {
        Start,
        End
    }

    public enum SubEntityType
    {
        Line,
        CurvedLine
    }

    public class PartDataField
    {
        public PartDataField(PartContextType context, object value) { Context = context; Value = value; }

        public PartContextType Context { get; }

        public object Value { get; set; }
    }

    public class PartDataRecord
    {
        private readonly PartDataField[] _fields;

        public PartDataRecord(params PartDataField[] fields) { _fields = fields; }

        public PartDataField[] GetAllDataFields() => _fields.ToArray();

        public PartDataField GetDataFieldBy(PartContextType context) =>
            _fields.FirstOrDefault(f => f.Context == context) ?? throw new ArgumentException("eNotInDatabase: " + context);

        internal double? ValueOf(PartContextType context) =>
            _fields.FirstOrDefault(f => f.Context == context) is PartDataField f && double.TryParse(f.Value.ToString(), out var v) ? v : null;
    }

    /// <summary>
    /// One size of a family. Its data fields hold millimetres in a metric drawing and inches in a
    /// feet drawing, as the sizes of the host's catalogues do.
    /// </summary>
    public class PartSize : DBObject
    {
        public string Name { get; set; }

        public PartDataRecord SizeDataRecord { get; set; } = new PartDataRecord();

        public ObjectId PartStyleId { get; set; }

        public ObjectId RulesStyleId { get; set; }

        public ObjectId MaterialStyleId { get; set; }

        public string[] PayItems { get; set; } = new string[0];
    }

    /// <summary>
    /// A surface made of triangles; the elevation inside a triangle is interpolated on its plane.
    /// </summary>
    public class Surface : Entity
    {
        private readonly List<Point3d[]> _triangles = new List<Point3d[]>();

        public string Name { get; set; }

        public void AddTriangle(Point3d a, Point3d b, Point3d c) { _triangles.Add(new[] { a, b, c }); }

        public double FindElevationAtXY(double x, double y)
        {
            foreach (var t in _triangles)
            {
                double d = (t[1].Y - t[2].Y) * (t[0].X - t[2].X) + (t[2].X - t[1].X) * (t[0].Y - t[2].Y);
                double l1 = ((t[1].Y - t[2].Y) * (x - t[2].X) + (t[2].X - t[1].X) * (y - t[2].Y)) / d;
                double l2 = ((t[2].Y - t[0].Y) * (x - t[2].X) + (t[0].X - t[2].X) * (y - t[2].Y)) / d;
                double l3 = 1 - l1 - l2;
                if (l1 >= -1e-9 && l2 >= -1e-9 && l3 >= -1e-9)
                {
                    return l1 * t[0].Z + l2 * t[1].Z + l3 * t[2].Z;
                }
            }

            throw new ArgumentException("ePointNotOnEntity: the point is outside the surface.");
        }
    }

    /// <summary>
    /// A pipe network: it makes, names and holds its structures and pipes.
    /// </summary>
    public class Network : Entity
    {
        internal List<ObjectId> StructureIds { get; } = new List<ObjectId>();
        internal List<ObjectId> PipeIds { get; } = new List<ObjectId>();

        public string Name { get; set; }

        public ObjectId PartsListId { get; set; }

        public string PartsListName => PartsListId.IsNull ? "" : ((PartsList)PartsListId.GetObject(OpenMode.ForRead)).Name;

        internal static readonly char[] InvalidNameCharacters = "<>/\\:;=|,*?'".ToCharArray();

        /// <summary>
        /// Throws for an empty name or one with a character names cannot hold; a name already in
        /// use gets a number added, and name comes back as the name given.
        /// </summary>
        public static ObjectId Create(Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, ref string name)
        {
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(InvalidNameCharacters) >= 0)
            {
                throw new ArgumentException("eInvalidInput: invalid network name '" + name + "'");
            }

            var used = civilDocument.GetPipeNetworkIds().Select(id => ((Network)id.GetObject(OpenMode.ForRead)).Name).ToList();
            var baseName = name;
            for (int i = 1; used.Contains(name); i++) name = $"{baseName} ({i})";

            var id = civilDocument.Database.AddDBObject(new Network { Name = name });
            civilDocument.NetworkIds.Add(id);
            return id;
        }

        public ObjectIdCollection GetStructureIds() => new ObjectIdCollection(StructureIds.Where(id => !id.IsErased));

        public ObjectIdCollection GetPipeIds() => new ObjectIdCollection(PipeIds.Where(id => !id.IsErased));

        /// <summary>
        /// applyRules is ignored here, so no parts-list rules adjust the new structure. In Civil
        /// 3D, true applies them. The same holds for AddLinePipe and AddCurvePipe.
        /// </summary>
        public void AddStructure(ObjectId partFamilyId, ObjectId partSizeId, Point3d location, double rotation, ref ObjectId newStructureId, bool applyRules)
        {
            var structure = new Structure { NetworkId = ObjectId, Location = location, RimElevation = location.Z, SumpElevation = location.Z, Rotation = rotation };
            structure.SwapPartFamilyAndSize(partFamilyId, partSizeId);
            newStructureId = AddPart(structure, StructureIds, "Structure");
        }

        public void AddLinePipe(ObjectId partFamilyId, ObjectId partSizeId, LineSegment3d line, ref ObjectId newPipeId, bool applyRules)
        {
            var pipe = new Pipe { NetworkId = ObjectId, StartPoint = line.StartPoint, EndPoint = line.EndPoint };
            pipe.SwapPartFamilyAndSize(partFamilyId, partSizeId);
            newPipeId = AddPart(pipe, PipeIds, "Pipe");
        }

        public ObjectId AddCurvePipe(ObjectId partFamilyId, ObjectId partSizeId, PipeCurveGeometry curve, bool applyRules)
        {
            var pipe = new Pipe { NetworkId = ObjectId, StartPoint = curve.StartPoint, EndPoint = curve.EndPoint, PointOnCurve = curve.PointOnCurve };
            pipe.SwapPartFamilyAndSize(partFamilyId, partSizeId);
            return AddPart(pipe, PipeIds, "Pipe");
        }

        private ObjectId AddPart(Part part, List<ObjectId> parts, string kind)
        {
            var existing = parts.Where(id => !id.IsErased).Select(id => ((Part)id.GetObject(OpenMode.ForRead)).Name).ToList();
            int n = 1;
            while (existing.Contains($"{kind} - ({n})")) n++;
            part.InitialName = $"{kind} - ({n})";
            var id = Database.AddDBObject(part);
            parts.Add(id);
            return id;
        }

        internal List<ObjectId> Siblings(Part part) => part is Structure ? StructureIds : PipeIds;
    }

    /// <summary>
    /// What structures and pipes share: their name, unique among the parts of that kind in the
    /// network, and their family and size.
    /// </summary>
    public abstract class Part : Entity
    {
        private string _name;

        internal string InitialName { set => _name = value; }

        public string Name
        {
            get => _name;
            set
            {
                var network = (Network)NetworkId.GetObject(OpenMode.ForRead);
                if (network.Siblings(this).Any(id => !id.IsErased && id != ObjectId && ((Part)id.GetObject(OpenMode.ForRead)).Name == value))
                {
                    throw new ArgumentException("eDuplicateKey: the name '" + value + "' is already used in the network.");
                }
                _name = value;
            }
        }

        public ObjectId NetworkId { get; internal set; }

        public string NetworkName => ((Network)NetworkId.GetObject(OpenMode.ForRead)).Name;

        public ObjectId PartFamilyId { get; private set; }

        public ObjectId PartSizeId { get; private set; }

        public string PartFamilyName => ((PartFamily)PartFamilyId.GetObject(OpenMode.ForRead)).Name;

        public string PartSizeName => Size.Name;

        public ObjectId StyleId { get; set; }

        public ObjectId RuleSetStyleId { get; set; }

        public ObjectId MaterialId { get; set; }

        public ObjectId RefSurfaceId { get; set; }

        internal PartSize Size => (PartSize)PartSizeId.GetObject(OpenMode.ForRead);

        internal PartFamily Family => (PartFamily)PartFamilyId.GetObject(OpenMode.ForRead);

        public void SwapPartFamilyAndSize(ObjectId partFamilyId, ObjectId partSizeId)
        {
            var family = (PartFamily)partFamilyId.GetObject(OpenMode.ForRead);
            if (!Enumerable.Range(0, family.PartSizeCount).Any(i => family[i] == partSizeId))
            {
                throw new ArgumentException("eInvalidInput: the size is not of the family.");
            }
            PartFamilyId = partFamilyId;
            PartSizeId = partSizeId;
        }
    }

    public class Structure : Part
    {
        public Point3d Location { get; set; }

        public Point3d Position => Location;

        public double Rotation { get; set; }

        public double RimElevation { get; set; }

        public double SumpElevation { get; set; }

        internal override string ClassName => "AeccDbStructure";

        /// <summary>
        /// Extents are a fixed one-by-one box in plan from sump to rim, not the structure's
        /// modelled body as in Civil 3D.
        /// </summary>
        public override Extents3d GeometricExtents =>
            new Extents3d(new Point3d(Location.X - 0.5, Location.Y - 0.5, SumpElevation), new Point3d(Location.X + 0.5, Location.Y + 0.5, RimElevation));
    }

    /// <summary>
    /// Three points that give a curved pipe: its ends (centreline elevations) and a point on the
    /// arc between them.
    /// </summary>
    public class PipeCurveGeometry
    {
        public PipeCurveGeometry(Point3d startPoint, Point3d endPoint, Point3d pointOnCurve)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            PointOnCurve = pointOnCurve;
        }

        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
        public Point3d PointOnCurve { get; }
    }

    /// <summary>
    /// A pipe from StartPoint to EndPoint (centreline elevations), straight or, when it has a
    /// point on its curve, an arc in plan. Its inner dimensions come from its size's data fields,
    /// in the drawing's units.
    /// </summary>
    public class Pipe : Part
    {
        public Point3d StartPoint { get; set; }

        public Point3d EndPoint { get; set; }

        internal Point3d? PointOnCurve { get; set; }

        public ObjectId StartStructureId { get; private set; }

        public ObjectId EndStructureId { get; private set; }

        internal override string ClassName => "AeccDbPipe";

        public SubEntityType SubEntityType => PointOnCurve.HasValue ? SubEntityType.CurvedLine : SubEntityType.Line;

        public Curve2d Curve2d => PointOnCurve is Point3d mid
            ? new CircularArc2d(new Point2d(StartPoint.X, StartPoint.Y), new Point2d(mid.X, mid.Y), new Point2d(EndPoint.X, EndPoint.Y))
            : new LineSegment2d(new Point2d(StartPoint.X, StartPoint.Y), new Point2d(EndPoint.X, EndPoint.Y));

        public SweptShapeType CrossSectionalShape => Family.SweptShape == SweptShapeType.Round ? SweptShapeType.Circular : Family.SweptShape;

        public double InnerDiameterOrWidth =>
            (Size.SizeDataRecord.ValueOf(PartContextType.Width) ?? Size.SizeDataRecord.ValueOf(PartContextType.Height) ?? 0) / UnitsPerDrawingUnit;

        public double InnerHeight =>
            (Size.SizeDataRecord.ValueOf(PartContextType.WidthHeight) ?? Size.SizeDataRecord.ValueOf(PartContextType.Height) ?? 0) / UnitsPerDrawingUnit;

        private double UnitsPerDrawingUnit =>
            Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument(Database).Settings.DrawingSettings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Meters ? 1000 : 12;

        /// <summary>
        /// applyRules is ignored here, unlike Civil 3D, where true applies the connection rules.
        /// </summary>
        public void ConnectToStructure(ConnectorPositionType partConnector, ObjectId structureId, bool applyRules)
        {
            if (!(structureId.GetObject(OpenMode.ForRead) is Structure))
            {
                throw new ArgumentException("eInvalidInput: not a structure.");
            }
            if (partConnector == ConnectorPositionType.Start) StartStructureId = structureId;
            else EndStructureId = structureId;
        }

        /// <summary>
        /// Extents cover only the centreline end points and, for a curved pipe, the one point on
        /// its curve. Civil 3D's extents include the pipe's full shape and wall.
        /// </summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var extents = new Extents3d(StartPoint, EndPoint);
                if (PointOnCurve is Point3d mid) extents.AddExtents(new Extents3d(mid, mid));
                return extents;
            }
        }
    }
}
