/*
 * Groups status codes for network items, parts lists, pipe families and structure families as
 * nested enums. Each enum starts with None, so an unset value is zero and reads as no error.
 */
namespace C3d_InfoworksIcm_Core.IcmEnums
{
    public class ErrorCodeEnums
    {
        public enum IcmNetworkItemError
        {
            None,
            PartListError,
            PartMappingError
        }

        public enum PartsListError
        {
            None,
            NewPartsList,
            PartMappingsRemoved,
            PartsListNameUpdated,
            ConfigurationError,
            NoMatch,
            /// <summary>
            /// A configured parts list that the drawing no longer has.
            /// </summary>
            NotFound
        }

        public enum PipeFamilyError
        {
            None,
            NewFamily,
            ShapeMapError,
            MaterialMapError,
            ImportApplied,
            NoMatch
        }

        /// <summary>
        /// Matches the pipe family codes except for its two mapping-specific values, node type and
        /// flood type.
        /// </summary>
        public enum StructureFamilyError
        {
            None,
            NewFamily,
            NodeTypeError,
            FloodTypeError,
            ImportApplied,
            NoMatch
        }
    }
}
