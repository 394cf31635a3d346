namespace C3d_InfoworksIcm_CoreUi.Localization
{
    /// <summary>
    /// The texts the plug-in shows. Format strings take the arguments their callers pass, in the
    /// order given in each comment.
    /// </summary>
    public static class Translation
    {
        public static string Title => "Pipe Network CSV Import-Export";

        #region Labels
        public static string LabelOk => "OK";
        public static string LabelCancel => "Cancel";
        public static string LabelYes => "Yes";
        public static string LabelNo => "No";
        #endregion

        #region Errors
        /// <summary>{0} pipe name, {1} generated node name.</summary>
        public static string Error_MissingDownstreamStructure => "{0}: the pipe has no downstream structure, so node {1} was generated at its downstream end.";
        /// <summary>{0} pipe name, {1} generated node name.</summary>
        public static string Error_MissingUpstreamStructure => "{0}: the pipe has no upstream structure, so node {1} was generated at its upstream end.";
        public static string Error_NoNetworks => "The drawing has no pipe networks to export.";
        /// <summary>{0} part name, {1} part family name.</summary>
        public static string Error_NoPartFamilyMatch => "{0}: part family {1} has no mapping in the configuration, so default values were exported.";
        public static string Error_SavingSettingsToDwg => "Error saving the settings to the drawing.";
        public static string Error_SelectingCsvPath => "Error selecting the CSV folder.";
        /// <summary>{0} structure name; a second argument, the reason, is not shown.</summary>
        public static string Error_StructureNoRefSurface => "{0}: no ground level could be read from a reference surface, so 0 was exported.";
        /// <summary>{0} pipe name.</summary>
        public static string Error_SwappingPipeSize => "Error changing the part size of pipe {0}.";
        #endregion

        #region Export
        /// <summary>{0} number of errors.</summary>
        public static string ExportErrorMessage => "{0} error(s) were logged.";
        public static string ExportErrorMessageCsvExists => "The CSV file already exists.";
        public static string ExportErrorMessageCsvExistsQuestion => "Do you want to overwrite it?";
        /// <summary>{0} number of nodes, {1} number of conduits, {2} CSV file path.</summary>
        public static string ExportOutputMessage => "{0} nodes and {1} conduits were written to {2}.";
        public static string Prompt_Config_ExportSelectFileLocation => "Select the folder for the CSV file";
        #endregion

        #region Import
        /// <summary>{0} number of structures added, {1} number updated.</summary>
        public static string ImportOutputStructMessage => "{0} structures were imported and {1} updated.";
        /// <summary>{0} number of pipes added, {1} number updated.</summary>
        public static string ImportOutputPipeMessage => "{0} pipes were imported and {1} updated.";
        /// <summary>{0} number of errors.</summary>
        public static string ImportErrorMessage => "{0} error(s) were logged.";
        /// <summary>{0} node or conduit name, {1} part family name, {2} the family used instead.</summary>
        public static string Error_ImportFamilyNotFound => "{0}: part family {1} is not in the parts list, so {2} was used.";
        /// <summary>{0} node or conduit name, {1} node type or shape, {2} flood type or material, {3} the family used.</summary>
        public static string Error_ImportNoFamilyMatch => "{0}: no part family is named and none is configured for {1} and {2}, so {3} was used.";
        /// <summary>{0} conduit name, {1} part family name, {2} size used.</summary>
        public static string Error_ImportSizeNotFound => "{0}: no size of {1} matches the conduit, so {2} was used.";
        /// <summary>{0} conduit name, {1} node name.</summary>
        public static string Error_ImportNodeNotFound => "{0}: node {1} was not imported, so the pipe end takes its point from the point array.";
        /// <summary>{0} node or conduit name.</summary>
        public static string Error_ImportFailed => "{0}: the object could not be added to the drawing.";
        public static string Error_ImportNoPartsList => "No parts list of the drawing was chosen for the new network.";
        public static string Prompt_Import_SelectCsv => "Select the CSV file to import";
        #endregion

        #region Tooltips
        public static string Tooltip_PartsListError_None => "The parts list is configured.";
        public static string Tooltip_PartsListError_NewPartsList => "A new parts list: set the mappings of its families.";
        public static string Tooltip_PartsListError_ConfigurationIssue => "One or more families of this parts list have an incomplete mapping.";
        public static string Tooltip_PartsListError_PartMappingsRemoved => "Families that the parts list no longer has were removed.";
        public static string Tooltip_PartsListError_NameUpdated => "The parts list was renamed in the drawing, and its name was updated.";

        public static string Tooltip_PipeFamilyError_None => "The family is mapped.";
        public static string Tooltip_PipeFamilyError_NewFamily => "A new family: set its shape and material.";
        public static string Tooltip_PipeFamilyError_Shape => "No conduit shape is set.";
        public static string Tooltip_PipeFamilyError_Material => "No conduit material is set.";
        public static string Tooltip_PipeFamilyError_Import => "The mapping was set by an import.";

        public static string Tooltip_StructureFamilyError_None => "The family is mapped.";
        public static string Tooltip_StructureFamilyError_NewFamily => "A new family: set its node type and flood type.";
        public static string Tooltip_StructureFamilyError_NodeType => "No node type is set.";
        public static string Tooltip_StructureFamilyError_FloodType => "No flood type is set.";
        public static string Tooltip_StructureFamilyError_Import => "The mapping was set by an import.";
        #endregion
    }
}
