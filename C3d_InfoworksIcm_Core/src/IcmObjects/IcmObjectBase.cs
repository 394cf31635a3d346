/*
 * Converts model objects to and from CSV rows by reflecting over the public properties of the
 * concrete subclass. ToCsvHeaders, ToCsvDescriptions, ToCsvUnits and ToCsv each walk the same
 * GetProperties list, so the header, description, units and value rows line up cell for cell. Each
 * value passes through PreProcess, which sends the listed enum types to ParseEnumForOutput and
 * quotes text that contains commas. AssignValuesFromCsv goes the other way: for each property it
 * finds the column whose header equals the property's display name, then parses that cell with a
 * type-specific helper. Enum cells are matched first against Description attributes and then
 * against member names, falling back to a per-enum default, with parse failures written to the
 * debug log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using C3d_InfoworksIcm_Core.Extensions;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmEnums;

namespace C3d_InfoworksIcm_Core.IcmObjects
{
    /// <summary>
    /// Subclasses declare their data as public properties. The DisplayName, Description and
    /// AttributeUnits attributes on those properties supply the header text, the description row
    /// and the unit labels. DwgUnits is itself a public property, so it also appears as a column in
    /// every full row and is looked up by header on read.
    /// </summary>
    public abstract class IcmObjectBase
    {
        /// <summary>
        /// Metric makes ToCsvUnits report each property's MetricUnits; any other value reports
        /// ImperialUnits.
        /// </summary>
        public IcmEnums.C3dUnits DwgUnits { get; set; }

        /// <summary>
        /// Builds the header row from each property's DisplayName, or from its plain name when the
        /// attribute is absent. Commas go only between entries, so one property yields just its
        /// name and no properties yield an empty string.
        /// </summary>
        public virtual string ToCsvHeaders()
        {
            string strReturn = "";
            // GetProperties returns public properties inherited from this base as well as those
            // declared on the subclass, so DwgUnits is one of the columns.
            var properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                strReturn += GetPropertyName(properties[i]);

                if (i != properties.Length - 1)
                {
                    strReturn += ",";
                }
            }

            return strReturn;
        }
        /// <summary>
        /// Builds the description row from each property's Description attribute. Properties
        /// without one leave an empty cell, so the comma count still matches the header row.
        /// </summary>
        public virtual string ToCsvDescriptions()
        {
            string strReturn = "";
            var properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                strReturn += GetPropertyDescription(properties[i]);

                if (i != properties.Length - 1)
                {
                    strReturn += ",";
                }
            }

            return strReturn;
        }
        /// <summary>
        /// Builds the units row; GetPropertyUnits uses DwgUnits to choose between the metric and
        /// imperial label for each property.
        /// </summary>
        public virtual string ToCsvUnits()
        {
            string strReturn = "";
            var properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                strReturn += GetPropertyUnits(properties[i]);

                if (i != properties.Length - 1)
                {
                    strReturn += ",";
                }
            }

            return strReturn;
        }
        /// <summary>
        /// Writes every property's value, one cell each, matching the columns of ToCsvHeaders. A
        /// null property produces an empty cell, because PreProcess returns null and appending null
        /// adds nothing.
        /// </summary>
        public virtual string ToCsv()
        {
            string strReturn = "";

            var properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                // A property holding a nested IcmObjectBase reaches PreProcess's default branch
                // and is written through its ToString, not expanded into its own columns.
                strReturn += PreProcess(properties[i]);

                if (i != properties.Length - 1)
                {
                    strReturn += ",";
                }
            }

            return strReturn;
        }
        /// <summary>
        /// Writes a subset of the properties, in GetProperties order rather than the order of
        /// propertyNames. With isIgnore true the listed names are left out; with isIgnore false
        /// only the listed names are written. Names are compared case-sensitively with the C#
        /// property name, not with the DisplayName used in headers.
        /// </summary>
        public virtual string ToCsv(string[] propertyNames, bool isIgnore)
        {
            string strReturn = "";
            // Becomes true once the first cell has been written. Each later cell is preceded by a
            // comma, so the row never starts or ends with one, even when the first properties are
            // skipped.
            bool firstTime = false;

            var properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                // Example: properties A, B and C hold a, b and c, and propertyNames is {"B"}.
                // isIgnore true gives "a,c" and isIgnore false gives "b". An empty propertyNames
                // writes every property when ignoring and nothing at all otherwise.
                if (isIgnore)
                {
                    if (!propertyNames.Contains(properties[i].Name))
                    {
                        if (firstTime)
                        {
                            strReturn += ",";
                        }

                        strReturn += PreProcess(properties[i]);

                        if (!firstTime)
                        {
                            firstTime = true;
                        }
                    }
                }
                else
                {
                    if (propertyNames.Contains(properties[i].Name))
                    {
                        if (firstTime)
                        {
                            strReturn += ",";
                        }

                        strReturn += PreProcess(properties[i]);

                        if (!firstTime)
                        {
                            firstTime = true;
                        }
                    }
                }
            }

            return strReturn;
        }
        /// <summary>
        /// Same selection as the name overload, but by position in the GetProperties array. An
        /// index outside 0 to Length-1 is never matched. A repeated index still writes its property
        /// once, because each property is visited once.
        /// </summary>
        public virtual string ToCsv(int[] propertyIndexes, bool isIgnore)
        {
            string strReturn = "";
            bool firstTime = false;

            var properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                if (isIgnore)
                {
                    if (!propertyIndexes.Contains(i))
                    {
                        if (firstTime)
                        {
                            strReturn += ",";
                        }

                        strReturn += PreProcess(properties[i]);

                        if (!firstTime)
                        {
                            firstTime = true;
                        }
                    }
                }
                else
                {
                    if (propertyIndexes.Contains(i))
                    {
                        if (firstTime)
                        {
                            strReturn += ",";
                        }

                        strReturn += PreProcess(properties[i]);

                        if (!firstTime)
                        {
                            firstTime = true;
                        }
                    }
                }
            }

            return strReturn;
        }
        /// <summary>
        /// Formats one property value as a CSV cell. The switch matches the bare type name, so an
        /// enum declared as Nullable, whose type name is Nullable`1, falls to the default branch
        /// and is written through ToString.
        /// </summary>
        private string PreProcess(System.Reflection.PropertyInfo property)
        {
            string strReturn = null;

            // Each listed enum type name is handed to ParseEnumForOutput, so adding a new enum to
            // the output rules means adding its type name here.
            switch (property.PropertyType.Name)
            {
                case "FlagType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "NodeType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "SystemType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "ConnectionType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "FloodType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "BenchingMethod":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "LinkageBasis":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "InletInputType":
                    strReturn = ParseEnumForOutput(property);
                    break;


                case "InletType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "SolutionModel":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "CritcalSewerCategory":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "ConduitShape":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "SiteCondition":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "GroundCondition":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "ConduitType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "RoughnessType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "HeadlossType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "DiffusionType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                case "LinkType":
                    strReturn = ParseEnumForOutput(property);
                    break;

                default:

                    // A null value leaves strReturn null, which the callers append as an empty
                    // cell.
                    if (property.GetValue(this, null) != null)
                    {
                        strReturn = property.GetValue(this).ToString();

                        strReturn = strReturn.Replace('ı', 'i')
                            .Replace('ç', 'c')
                            .Replace('ö', 'o')
                            .Replace('ş', 's')
                            .Replace('ü', 'u')
                            .Replace('ğ', 'g')
                            .Replace('İ', 'I')
                            .Replace('Ç', 'C')
                            .Replace('Ö', 'O')
                            .Replace('Ş', 'S')
                            .Replace('Ü', 'U')
                            .Replace('Ğ', 'G')
                            .Trim();

                        // Only values that contain a comma are quoted. Example: a,b becomes {a,b}
                        // and is then written as "{a,b}". A value already starting or ending with
                        // a brace is not wrapped again, and each double quote inside it is
                        // doubled, as CSV escaping expects.
                        if (strReturn.Contains(","))
                        {
                            if (!strReturn.StartsWith("{") && !strReturn.EndsWith("}"))
                            {
                                strReturn = "{" + strReturn + "}";
                            }

                            strReturn = "\"" + strReturn.Replace("\"", "\"\"") + "\"";
                        }
                    }
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// A member named None writes an empty cell, which on read resolves to the parser's default
        /// unless some member has an empty Description. FlagType values get a leading # that
        /// ParseFlags strips on read. Other enums write their member name, which the readers accept
        /// through their Enum.TryParse fallback.
        /// </summary>
        private string ParseEnumForOutput(System.Reflection.PropertyInfo property)
        {
            string strReturn;

            // No null check is needed on GetValue here: only exact enum type names are routed to
            // this method, so these properties are non-nullable value types and always return a
            // boxed value.
            if (property.GetValue(this).ToString() == "None")
            {
                strReturn = "";
            }
            else if (property.PropertyType.Name == "FlagType")
            {
                strReturn = "#" + property.GetValue(this).ToString();
            }
            else
            {
                strReturn = property.GetValue(this).ToString();
            }

            return strReturn;
        }
        /// <summary>
        /// Fills this object from one CSV row. headerValues and propertyValues are parallel arrays,
        /// so the header at index i names the cell at index i. Properties with no matching header
        /// are skipped and keep their current value, so on a fresh instance they stay at their
        /// defaults.
        /// </summary>
        public virtual void AssignValuesFromCsv(string[] headerValues, string[] propertyValues)
        {
            var properties = this.GetType().GetProperties();

            for (int col = 0; col < properties.Length; col++)
            {
                // A property whose type derives from IcmObjectBase is filled from a fresh
                // instance, which finds its own columns of the same row by header.
                if (properties[col].PropertyType.IsSubclassOf(typeof(IcmObjectBase)))
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // nested type; without one it throws, and the exception leaves this method.
                    // The method is looked up on the runtime type, so a subclass override of
                    // AssignValuesFromCsv is the one that runs. ToArray passes the nested object
                    // copies of both arrays.
                    object valObject = Activator.CreateInstance(properties[col].PropertyType);

                    valObject.GetType().GetMethod("AssignValuesFromCsv", new Type[] { typeof(string[]), typeof(string[]) }).Invoke(valObject, new object[] { headerValues.ToArray(), propertyValues.ToArray() });

                    properties[col].SetValue(this, valObject);
                }
                else
                {
                    // The lookup key is the DisplayName when present, the same text ToCsvHeaders
                    // writes, so rows written by this class read back into the same properties.
                    string propertyName = GetPropertyName(properties[col]);
                    int dataColumnId = 0;

                    // When no header matches, dataColumnId stays 0 but is not used, because the
                    // whole block is skipped.
                    if (GetDataColumnId(headerValues, propertyName, ref dataColumnId))
                    {
                        // The switch is keyed on the CLR type name. Int64 properties reach
                        // ParseLongs, Double reaches ParseDoubles and Int32 reaches ParseIntegers.
                        // Every unlisted type, including nullable numbers and the C3dUnits type of
                        // DwgUnits, goes to SetValueAsString.
                        string value = properties[col].PropertyType.Name;

                        switch (value)
                        {
                            case "FlagType":
                                // A FlagType result of None, which also covers empty or
                                // unrecognised cells, is stored as null rather than as None.
                                FlagType flagValue = ParseFlags(propertyValues[dataColumnId]);

                                if (flagValue == IcmEnums.FlagType.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, flagValue);
                                }

                                break;

                            case "NodeType":
                                // NodeType, SystemType, ConnectionType, FloodType, BenchingMethod,
                                // ConduitType and LinkType have no None branch, so they always
                                // store the parsed value or their parser's default.
                                NodeType nodeType = ParseNodeType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, nodeType);

                                break;

                            case "SystemType":
                                SystemType systemType = ParseSystemType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, systemType);

                                break;

                            case "ConnectionType":
                                ConnectionType connectionType = ParseConnectionType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, connectionType);

                                break;

                            case "FloodType":
                                FloodType floodType = ParseFloodType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, floodType);

                                break;

                            case "BenchingMethod":
                                BenchingMethod benchingMethodType = ParseBenchingMethodType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, benchingMethodType);

                                break;

                            // For each enum checked against None below, the parser also returns
                            // None when neither a Description nor a member name matches.
                            // Unrecognised text therefore ends as a null assignment.
                            case "LinkageBasis":
                                LinkageBasis linkageBasisType = ParseLinkageBasisType(propertyValues[dataColumnId]);

                                if (linkageBasisType == LinkageBasis.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, linkageBasisType);
                                }
                                    break;

                            case "InletInputType":
                                InletInputType inletInputType = ParseInletInputType(propertyValues[dataColumnId]);

                                if (inletInputType == InletInputType.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, inletInputType);
                                }
                                break;

                            case "InletType":
                                InletType inletType = ParseInletType(propertyValues[dataColumnId]);

                                if (inletType == InletType.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, inletType);
                                }

                                break;

                            case "SolutionModel":
                                SolutionModel solutionModel = ParseSolutionModel(propertyValues[dataColumnId]);

                                if (solutionModel == SolutionModel.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, solutionModel);
                                }

                                break;

                            case "CritcalSewerCategory":
                                CritcalSewerCategory critcalSewerCategory = ParseCriticalSewerCategory(propertyValues[dataColumnId]);

                                if (critcalSewerCategory == CritcalSewerCategory.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, critcalSewerCategory);
                                }

                                break;

                            case "ConduitShape":
                                ConduitShape conduitShape = ParseConduitShape(propertyValues[dataColumnId]);

                                if (conduitShape == ConduitShape.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, conduitShape);
                                }

                                break;

                            case "SiteCondition":
                                SiteCondition siteCondition = ParseSiteCondition(propertyValues[dataColumnId]);

                                if (siteCondition == SiteCondition.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, siteCondition);
                                }

                                break;

                            case "GroundCondition":
                                GroundCondition groundCondition = ParseGroundCondition(propertyValues[dataColumnId]);

                                if (groundCondition == GroundCondition.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, groundCondition);
                                }

                                break;

                            case "ConduitType":
                                ConduitType conduitType = ParseConduitType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, conduitType);

                                break;

                            case "RoughnessType":
                                RoughnessType roughnessType = ParseRoughnessType(propertyValues[dataColumnId]);

                                if (roughnessType == RoughnessType.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, roughnessType);
                                }

                                break;

                            case "HeadlossType":
                                HeadlossType headlossType = ParseHeadlossType(propertyValues[dataColumnId]);

                                if (headlossType == HeadlossType.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, headlossType);
                                }

                                break;

                            case "DiffusionType":
                                DiffusionType diffusionType = ParseDifusionType(propertyValues[dataColumnId]);

                                if (diffusionType == DiffusionType.None)
                                {
                                    properties[col].SetValue(this, null);
                                }
                                else
                                {
                                    properties[col].SetValue(this, diffusionType);
                                }

                                break;

                            case "LinkType":
                                LinkType linkType = ParseLinkType(propertyValues[dataColumnId]);

                                properties[col].SetValue(this, linkType);

                                break;

                            case "Long":
                            case "Int64":
                                // Each numeric helper catches its own parse errors, so a bad cell
                                // is logged and the loop goes on to the next property.
                                ParseLongs(properties[col], propertyValues, dataColumnId);
                                break;
                            case "Double":
                                ParseDoubles(properties[col], propertyValues, dataColumnId);
                                break;
                            case "Int32":
                                ParseIntegers(properties[col], propertyValues, dataColumnId);
                                break;
                            default:

                                // SetValueAsString only succeeds for properties that accept a
                                // string. For any other type SetValue throws, the error is logged
                                // and the property keeps its previous value.
                                SetValueAsString(properties[col], propertyValues, dataColumnId);
                                break;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Finds the column whose header equals propertyName exactly, so case and surrounding
        /// spaces matter. The loop does not stop at the first hit, so with duplicate headers the
        /// last match wins. When nothing matches, colId is left unchanged and false is returned.
        /// Example: headers {id, x, id} and propertyName id give colId 2.
        /// </summary>
        private bool GetDataColumnId(string[] headerValues, string propertyName, ref int colId)
        {
            bool found = false;

            for (int i = 0; i < headerValues.Length; i++)
            {
                if (propertyName == headerValues[i])
                {
                    colId = i;
                    found = true;
                }
            }

            return found;
        }
        /// <summary>
        /// Reads FlagType cells by member name only, after removing every #, so both #X and X parse
        /// to the same member. Matching ignores case. IsDefined rejects numeric text that names no
        /// member, such as 99, so such cells stay None.
        /// </summary>
        private FlagType ParseFlags(string value)
        {
            var defaultValue = FlagType.None;

            if (Enum.TryParse(value.Replace("#",""), true, out FlagType eResult))
            {
                if (Enum.IsDefined(typeof(FlagType), eResult))
                {
                    defaultValue = eResult;
                }
            }

            return defaultValue;
        }
        /// <summary>
        /// Each enum reader below follows the same order. It first tries a case-insensitive match
        /// against the members' Description attributes. If GetEnumValueFromDescription throws, it
        /// tries a case-insensitive match on member names, and otherwise returns the default set on
        /// its first line. Each fallback writes a debug log entry, including when the cell holds a
        /// member name whose Description differs from it.
        /// </summary>
        private NodeType ParseNodeType(string value)
        {
            // Manhole is returned when the cell matches neither a Description nor a member name.
            NodeType defaultValue = NodeType.Manhole;

            try
            {
                defaultValue = GetEnumValueFromDescription<NodeType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseNodeType", $"Error mapping node type on read: {ex.Message } + { ex.StackTrace }" );

                // Enum.TryParse also accepts numeric text; IsDefined keeps only numbers that
                // correspond to a declared member.
                if (Enum.TryParse(value, true, out NodeType eResult))
                {
                    if (Enum.IsDefined(typeof(NodeType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private SystemType ParseSystemType(string value)
        {
            // Combined is the result for text that matches neither a Description nor a member
            // name.
            SystemType defaultValue = SystemType.Combined;

            try
            {
                defaultValue = GetEnumValueFromDescription<SystemType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseSystemType", $"Error mapping system type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out SystemType eResult))
                {
                    if (Enum.IsDefined(typeof(SystemType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private ConnectionType ParseConnectionType(string value)
        {
            // Break is the result for unrecognised text.
            ConnectionType defaultValue = ConnectionType.Break;

            try
            {
                defaultValue = GetEnumValueFromDescription<ConnectionType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseConnectionType", $"Error mapping connection type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out ConnectionType eResult))
                {
                    if (Enum.IsDefined(typeof(ConnectionType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private FloodType ParseFloodType(string value)
        {
            // Lost is the result for unrecognised text.
            FloodType defaultValue = FloodType.Lost;

            try
            {
                defaultValue = GetEnumValueFromDescription<FloodType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseFloodType", $"Error mapping flood type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out FloodType eResult))
                {
                    if (Enum.IsDefined(typeof(FloodType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private BenchingMethod ParseBenchingMethodType(string value)
        {
            // FullBenching is the result for unrecognised text.
            BenchingMethod defaultValue = BenchingMethod.FullBenching;

            try
            {
                defaultValue = GetEnumValueFromDescription<BenchingMethod>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseBenchingMethodType", $"Error mapping BenchingMethod type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out BenchingMethod eResult))
                {
                    if (Enum.IsDefined(typeof(BenchingMethod), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private LinkageBasis ParseLinkageBasisType(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            LinkageBasis defaultValue = LinkageBasis.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<LinkageBasis>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseLinkageBasisType", $"Error mapping LinkageBasis type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out LinkageBasis eResult))
                {
                    if (Enum.IsDefined(typeof(LinkageBasis), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }

        private InletInputType ParseInletInputType(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            InletInputType defaultValue = InletInputType.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<InletInputType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseInletInputType", $"Error mapping InletInput type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out InletInputType eResult))
                {
                    if (Enum.IsDefined(typeof(InletInputType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private InletType ParseInletType(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            InletType defaultValue = InletType.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<InletType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseInletType", $"Error mapping InletType type on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out InletType eResult))
                {
                    if (Enum.IsDefined(typeof(InletType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private LinkType ParseLinkType(string value)
        {
            // Cond is the result for unrecognised text; AssignValuesFromCsv stores it as is.
            LinkType defaultValue = LinkType.Cond;

            try
            {
                defaultValue = GetEnumValueFromDescription<LinkType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseLinkType", $"Error mapping LinkType on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out LinkType eResult))
                {
                    if (Enum.IsDefined(typeof(LinkType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private SolutionModel ParseSolutionModel(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            SolutionModel defaultValue = SolutionModel.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<SolutionModel>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseSolutionModel", $"Error mapping SolutionModel on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out SolutionModel eResult))
                {
                    if (Enum.IsDefined(typeof(SolutionModel), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private CritcalSewerCategory ParseCriticalSewerCategory(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            CritcalSewerCategory defaultValue = CritcalSewerCategory.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<CritcalSewerCategory>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseCriticalSewerCategory", $"Error mapping CritcalSewerCategory on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out CritcalSewerCategory eResult))
                {
                    if (Enum.IsDefined(typeof(CritcalSewerCategory), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private ConduitShape ParseConduitShape(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            ConduitShape defaultValue = ConduitShape.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<ConduitShape>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseConduitShape", $"Error mapping ConduitShape on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out ConduitShape eResult))
                {
                    if (Enum.IsDefined(typeof(ConduitShape), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private SiteCondition ParseSiteCondition(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            SiteCondition defaultValue = SiteCondition.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<SiteCondition>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseSiteCondition", $"Error mapping SiteCondition on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out SiteCondition eResult))
                {
                    if (Enum.IsDefined(typeof(SiteCondition), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private GroundCondition ParseGroundCondition(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            GroundCondition defaultValue = GroundCondition.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<GroundCondition>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseGroundCondition", $"Error mapping GroundCondition on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out GroundCondition eResult))
                {
                    if (Enum.IsDefined(typeof(GroundCondition), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private ConduitType ParseConduitType(string value)
        {
            // Conduit is the result for unrecognised text; AssignValuesFromCsv stores it as is.
            ConduitType defaultValue = ConduitType.Conduit;

            try
            {
                defaultValue = GetEnumValueFromDescription<ConduitType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseConduitType", $"Error mapping ConduitType on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out ConduitType eResult))
                {
                    if (Enum.IsDefined(typeof(ConduitType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private RoughnessType ParseRoughnessType(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            RoughnessType defaultValue = RoughnessType.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<RoughnessType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseRoughnessType", $"Error mapping RoughnessType on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out RoughnessType eResult))
                {
                    if (Enum.IsDefined(typeof(RoughnessType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private HeadlossType ParseHeadlossType(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            HeadlossType defaultValue = HeadlossType.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<HeadlossType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseHeadlossType", $"Error mapping HeadlossType on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out HeadlossType eResult))
                {
                    if (Enum.IsDefined(typeof(HeadlossType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        private DiffusionType ParseDifusionType(string value)
        {
            // None here, which AssignValuesFromCsv turns into a null assignment.
            DiffusionType defaultValue = DiffusionType.None;

            try
            {
                defaultValue = GetEnumValueFromDescription<DiffusionType>(value);
            }
            catch (Exception ex)
            {
                Logger.Logger.AddToDebugLog(true, "ParseDifusionType", $"Error mapping DiffusionType on read: {ex.Message } + { ex.StackTrace }");

                if (Enum.TryParse(value, true, out DiffusionType eResult))
                {
                    if (Enum.IsDefined(typeof(DiffusionType), eResult))
                    {
                        defaultValue = eResult;
                    }
                }
            }

            return defaultValue;
        }
        /// <summary>
        /// Parses the cell with long.Parse under the current culture. An empty cell, non-numeric
        /// text or a value outside the Int64 range throws inside the try, is logged with its stack
        /// trace, and leaves the property unchanged. The row argument carries the column index
        /// found by GetDataColumnId, so the logged number is a column position.
        /// </summary>
        private void ParseLongs(PropertyInfo property, string[] propertyValues, int row)
        {
            try
            {
                property.SetValue(this, long.Parse(propertyValues[row]));
            }
            catch (Exception ex)
            {
                string message = $"Error parsing value to Long: Property {property.Name} on row {row.ToString()}. Value is {propertyValues[row]}.";
                message += Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace;
                Logger.Logger.AddToDebugLog(true, "ParseLongs", message);
            }
        }
        /// <summary>
        /// Same as ParseLongs but for Int32: a cell such as 3000000000 overflows, is logged without
        /// a stack trace, and the property keeps its old value.
        /// </summary>
        private void ParseIntegers(PropertyInfo property, string[] propertyValues, int row)
        {
            try
            {
                property.SetValue(this, int.Parse(propertyValues[row]));
            }
            catch (Exception ex)
            {
                string message = $"Error parsing value to Integer: Property {property.Name} on row {row.ToString()}. Value is {propertyValues[row]}.{Environment.NewLine}{Environment.NewLine}{ex.Message}";
                Logger.Logger.AddToDebugLog(true, "ParseIntegers", message);
            }
        }
        /// <summary>
        /// double.Parse follows the current culture's number format, so the same cell text can
        /// parse differently, or fail, where the decimal separator is a comma.
        /// </summary>
        private void ParseDoubles(PropertyInfo property, string[] propertyValues, int row)
        {
            try
            {
                property.SetValue(this, double.Parse(propertyValues[row]));
            }
            catch (Exception ex)
            {
                string message = $"Error parsing value to Double: Property {property.Name} on row {row.ToString()}. Value is {propertyValues[row]}.{Environment.NewLine}{Environment.NewLine}{ex.Message}" ;
                Logger.Logger.AddToDebugLog(true, "ParseDoubles", message);
            }
        }
        /// <summary>
        /// Assigns the raw cell text as is; the quotes and braces PreProcess adds on output are not
        /// removed here.
        /// </summary>
        private void SetValueAsString(PropertyInfo property, string[] propertyValues, int row)
        {
            try
            {
                property.SetValue(this, propertyValues[row]);
            }
            catch (Exception ex)
            {
                string message = $"Error setting value as string: Property {property.Name} on row {row.ToString()}. Value is {propertyValues[row]}.{Environment.NewLine}{Environment.NewLine}{ex.Message}";
                Logger.Logger.AddToDebugLog(true, "SetValueAsString", message);
            }
        }

        /// <summary>
        /// Scans the public fields of T, which for an enum are its members plus the underlying
        /// value field, which has no attributes. Returns the first member whose Description equals
        /// the text, ignoring case. When none matches it throws; the callers catch that and try
        /// member names instead. A null description throws from ToLower and takes the same path.
        /// </summary>
        private static T GetEnumValueFromDescription<T>(string description)
        {
            var type = typeof(T);

            foreach (var field in type.GetFields())
            {
                var attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

                if (attributes != null && attributes.Length != 0)
                {
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        if (attributes[i].Description.ToLower() == description.ToLower())
                        {
                            // The member is rebuilt from its field name, so the returned value is
                            // the declared member even when several members share a Description.
                            return (T)Enum.Parse(type, field.Name);
                        }
                    }
                }
            }

            throw new Exception($"Enum could not be found with string: {description}");
        }
        /// <summary>
        /// Maps each property's display label to its value's ToString text, or to null for a null
        /// value. Unlike ToCsv, no enum formatting, character folding or quoting is applied, so a
        /// None enum appears as None. Two properties sharing a label overwrite each other through
        /// the indexer, and the later one is kept.
        /// </summary>
        public Dictionary<string, string> CreatePropertyDictionary()
        {
            Dictionary<string, string> returnDict = new Dictionary<string, string>();

            foreach (var property in this.GetType().GetProperties())
            {
                DisplayNameAttribute? nameAttr = property.GetAttribute<DisplayNameAttribute?>(false); // false = don't search base class attributes

                string strPropertyName = "";

                if (nameAttr == null)
                {
                    strPropertyName = property.Name;
                }
                else
                {
                    strPropertyName = nameAttr.DisplayName;
                }

                returnDict[strPropertyName] = property.GetValue(this, null)?.ToString();
            }

            return returnDict;
        }
        /// <summary>
        /// Uses the same naming rule that CreatePropertyDictionary applies inline. Both
        /// ToCsvHeaders and AssignValuesFromCsv rely on it, so the text written as a header is the
        /// text searched for on read.
        /// </summary>
        private string GetPropertyName(PropertyInfo property)
        {
            DisplayNameAttribute? nameAttr = property.GetAttribute<DisplayNameAttribute?>(false); // false = don't search base class attributes

            if (nameAttr == null)
            {
                return property.Name;
            }
            else
            {
                return nameAttr.DisplayName;
            }
        }
        /// <summary>
        /// Returns an empty string for a property without a Description, so its cell stays in place
        /// in the description row.
        /// </summary>
        private string GetPropertyDescription(PropertyInfo property)
        {
            DescriptionAttribute? nameAttr = property.GetAttribute<DescriptionAttribute?>(false); // false = don't search base class attributes

            if (nameAttr == null)
            {
                return "";
            }
            else
            {
                return nameAttr.Description;
            }
        }
        /// <summary>
        /// Only Metric selects MetricUnits; every other DwgUnits value yields ImperialUnits. A
        /// property without an AttributeUnits attribute gives an empty cell whatever the units.
        /// </summary>
        private string GetPropertyUnits(PropertyInfo property)
        {
            AttributeUnits? nameAttr = property.GetAttribute<AttributeUnits?>(false); // false = don't search base class attributes

            if (nameAttr == null)
            {
                return "";
            }
            else
            {
                if (this.DwgUnits == IcmEnums.C3dUnits.Metric)
                {
                    return nameAttr.MetricUnits;
                }
                else
                {
                    return nameAttr.ImperialUnits;
                }
            }
        }


    }
}
