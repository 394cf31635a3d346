using static C3d_InfoworksIcm_Core.Constructors;

namespace C3d_InfoworksIcm_Core.IcmObjects
{
    /// <summary>
    /// Container to build the ICM CSV import netowkr from PN and PS
    /// </summary>
    public class IcmPipeExport
    {
        public int LinkSuffix; //<LinkSuffix,int, Required></LinkSuffix >
        public string Name; //<Name, string, Required ></ Name >
        public string UpstreamStructure; //< UpstreamNode, string, Required ></ UpstreamNode >
        public string DownstreamStructure; //< DownstreamNode, string, Required ></ DownstreamNode >
        /// <summary>
        /// Kept so export can read geometry and properties from the drawing pipe itself.
        /// </summary>
        public Autodesk.Civil.DatabaseServices.Pipe Pipe;

        /// <summary>
        /// Defaults of 0 for group and object number mean the pipe is not placed in any shaft
        /// group.
        /// </summary>
        public int GroupNumber; //*GroupNumber> that are grouped in a shaft
        public int ObjectNumber; //*ObjectNumber > within shaft structure.

        /// <summary>
        /// Stores the arguments as given, so a null name or structure is kept and passes through to
        /// the CSV.
        /// </summary>
        public IcmPipeExport(string name, int linkSuffix, string upStrmStruct, string dwnStrmStruct,
            Autodesk.Civil.DatabaseServices.Pipe oPipe, int groupNumber = 0, int objectNumber = 0)
        {
            Name = name;
            LinkSuffix = linkSuffix;
            UpstreamStructure = upStrmStruct;
            DownstreamStructure = dwnStrmStruct;
            Pipe = oPipe;
            GroupNumber = groupNumber;
            ObjectNumber = objectNumber;
        }
    }
}
