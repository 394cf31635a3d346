using System.ComponentModel;

namespace C3d_InfoworksIcm_Core.IcmEnums
{
    /// <summary>
    /// The coded values of the hw_node and hw_conduit fields. Each enum starts with None (value 0),
    /// which is written as an empty cell. A member is written by its name; where the file's text
    /// cannot be a member name, Description holds that text and is matched first on read.
    /// </summary>
    public enum FlagType
    {
        None,
        A,
        D,
        G,
        I,
        S,
        U,
        V
    }

    public enum NodeType
    {
        None,
        Manhole,
        Break,
        Outfall,
        Storage,
        Gully
    }

    /// <summary>
    /// GeneratedManhole marks the nodes that export makes for pipe ends with no structure.
    /// </summary>
    public enum FloodType
    {
        None,
        Stored,
        Lost,
        Sealed,
        Gully,
        [Description("2D")]
        TwoD,
        Inlet,
        [Description("Inlet 2D")]
        Inlet2D,
        [Description("Gully 2D")]
        Gully2D,
        [Description("Outfall 2D")]
        Outfall2D,
        GeneratedManhole
    }

    public enum SystemType
    {
        None,
        Storm,
        Foul,
        Sanitary,
        Combined,
        Overland,
        Other
    }

    public enum ConnectionType
    {
        None,
        Normal,
        Break,
        Adjustable
    }

    public enum BenchingMethod
    {
        None,
        [Description("Full")]
        FullBenching,
        [Description("Half")]
        HalfBenching,
        Improved
    }

    public enum LinkageBasis
    {
        None,
        Perimeter,
        Area
    }

    public enum InletInputType
    {
        None,
        [Description("Head discharge")]
        HeadDischarge,
        [Description("HEC22")]
        Hec22,
        [Description("User equation")]
        UserEquation
    }

    public enum InletType
    {
        None,
        Grate,
        Curb,
        Combination,
        Slotted
    }

    public enum SolutionModel
    {
        None,
        Full,
        [Description("Force main")]
        ForceMain,
        Turbulent
    }

    public enum CritcalSewerCategory
    {
        None,
        A,
        B,
        C
    }

    public enum ConduitShape
    {
        None,
        CIRC,
        RECT,
        EGG,
        EGG2,
        OVAL,
        ARCH,
        CNET,
        UTOP,
        OEGB,
        OEGN,
        OREC,
        OU
    }

    public enum SiteCondition
    {
        None,
        Rural,
        Urban
    }

    public enum GroundCondition
    {
        None,
        Good,
        Moderate,
        Poor
    }

    public enum ConduitType
    {
        None,
        Conduit,
        Culvert
    }

    public enum RoughnessType
    {
        None,
        CW,
        MANNING,
        N,
        HW
    }

    public enum HeadlossType
    {
        None,
        Normal,
        High,
        Medium,
        Fixed,
        Straight
    }

    public enum DiffusionType
    {
        None,
        Default,
        Constant,
        Linear,
        Quadratic
    }

    /// <summary>
    /// Cond is the link type text of the modelling program's files; export writes Conduit.
    /// </summary>
    public enum LinkType
    {
        None,
        Cond,
        Conduit
    }

    /// <summary>
    /// The drawing units of a row: the metric names are one value, so are the feet names. Only
    /// Metric gives the metric units row.
    /// </summary>
    public enum C3dUnits
    {
        None,
        Metric,
        Meters = Metric,
        Metric_Meter = Metric,
        Ft,
        US_Feet = Ft
    }
}
