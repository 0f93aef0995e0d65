/*
 * Defines the element and attribute names of a hierarchical XRio document, and the slash-separated
 * paths built from them. The paths cover the CUSTOM parameter section, the RIO device blocks and
 * the distance protection blocks. Each path is built by joining a parent path and a child tag with
 * "/", so every path inherits every ancestor's spelling. Device and distance paths are absolute
 * and start at "XRio", while zone and shape paths start at their own tag. Nothing here reads a
 * document; the class only shares these names with the code that does.
 */
using System;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Every member is a static, non-readonly string whose initializer runs once when the type is
    /// initialized, in textual order. A path field must therefore be declared below every field it
    /// concatenates, because an earlier reference to a later field would see null and silently drop
    /// that segment. Reassigning a tag at runtime does not rebuild the paths already computed from
    /// it.
    /// </summary>
    public static class xRIO_DEFINES
    {
        /// <summary>
        /// Root segment of every absolute path below, so changing it relocates the CUSTOM, RIO,
        /// device and distance paths together.
        /// </summary>
        public static string XRIO_BLOCK_TAG = "XRio";

        public static string CUSTOM_TAG = "CUSTOM";
        /// <summary>
        /// Evaluates to "XRio/CUSTOM", the parent of every Block path in the custom section.
        /// </summary>
        public static string CUSTOM_BLOCK_PATH = XRIO_BLOCK_TAG + "/" + CUSTOM_TAG;
        
        public static string CUSTOM_BLOCK_TAG = "Block";
        /// <summary>
        /// Block and Parameter both use "Id" as their identifying attribute name (see the Parameter
        /// attribute two fields down), so the two share one spelling.
        /// </summary>
        public static string CUSTOM_BLOCK_ID_ATTRIBUTE = "Id";
        
        public static string CUSTOM_BLOCK_PARAMETER_TAG = "Parameter";
        public static string CUSTOM_BLOCK_PARAMETER_ID_ATTRIBUTE = "Id";
        /// <summary>
        /// Two parallel element sets hang under a Parameter: Enabled* (formula and reference list)
        /// and Value* (formula, reference list and plain value).
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_ENABLED_FORMULA_TAG = "EnabledFormula";
        public static string CUSTOM_BLOCK_PARAMETER_VALUE_FORMULA_TAG = "ValueFormula";
        public static string CUSTOM_BLOCK_PARAMETER_NAME_TAG = "Name";
        public static string CUSTOM_BLOCK_PARAMETER_DESCRIPTION_TAG = "Description";
        /// <summary>
        /// Each reference list holds RefParam and RefEnum entries, and both entry kinds carry their
        /// target in the RefId attribute defined below.
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_ENABLED_REF_LIST_TAG = "EnabledRefList";
        public static string CUSTOM_BLOCK_PARAMETER_VALUE_REF_LIST_TAG = "ValueRefList";
        /// <summary>
        /// EnumList, EnumValue and EnumId appear in no composed path in this class, so any path to
        /// them is assembled from these bare names.
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_ENUM_LIST_TAG = "EnumList";
        public static string CUSTOM_BLOCK_PARAMETER_REF_PARAM_TAG = "RefParam";
        public static string CUSTOM_BLOCK_PARAMETER_REF_ENUM_TAG = "RefEnum";
        public static string CUSTOM_BLOCK_PARAMETER_REF_ID_ATTRIBUTE = "RefId";
        public static string CUSTOM_BLOCK_PARAMETER_ENUM_LIST_VALUE_TAG = "EnumValue";
        public static string CUSTOM_BLOCK_PARAMETER_ENUM_LIST_ID_ATTRIBUTE = "EnumId";
        public static string CUSTOM_BLOCK_PARAMETER_VALUE_TAG = "Value";
        public static string CUSTOM_BLOCK_PARAMETER_TYPE_TAG = "DataType";
        public static string CUSTOM_BLOCK_PARAMETER_TYPE_ENUMERATION_STRING = "Enumeration";


        /// <summary>
        /// Evaluates to "XRio/CUSTOM/Block"; the Block-level and Parameter-level paths that follow
        /// extend it.
        /// </summary>
        public static string CUSTOM_BLOCK_BLOCK_PATH = CUSTOM_BLOCK_PATH + "/" + CUSTOM_BLOCK_TAG;
        /// <summary>
        /// Evaluates to "XRio/CUSTOM/Block/Id", with the attribute name joined by a plain "/" like
        /// an element segment.
        /// </summary>
        public static string CUSTOM_BLOCK_ID_ATTRIBUTE_PATH = CUSTOM_BLOCK_BLOCK_PATH + "/" + CUSTOM_BLOCK_ID_ATTRIBUTE;
        /// <summary>
        /// Evaluates to "XRio/CUSTOM/Block/Parameter", the prefix of every Parameter child path
        /// down to the reference lists.
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_PATH = CUSTOM_BLOCK_BLOCK_PATH + "/" + CUSTOM_BLOCK_PARAMETER_TAG;
        public static string CUSTOM_BLOCK_PARAMETER_ID_ATTRIBUTE_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_ID_ATTRIBUTE;
        /// <summary>
        /// Ends at the EnabledFormula element: "XRio/CUSTOM/Block/Parameter/EnabledFormula".
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_ENABLED_PARAMETER_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_ENABLED_FORMULA_TAG;
        /// <summary>
        /// Built from the Value tag rather than ValueFormula, giving
        /// "XRio/CUSTOM/Block/Parameter/Value".
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_VALUE_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_VALUE_TAG;
        public static string CUSTOM_BLOCK_PARAMETER_NAME_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_NAME_TAG;
        /// <summary>
        /// Evaluates to "XRio/CUSTOM/Block/Parameter/Description", separate from the Name path
        /// above.
        /// </summary>
        public static string CUSTOM_BLOCK_PARAMETER_DESCRIPTION_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_DESCRIPTION_TAG;
        /// <summary>
        /// Despite the CUSTOM_BLOCK_ prefix in the name, this sits under Parameter:
        /// "XRio/CUSTOM/Block/Parameter/EnabledRefList"; the next field gives ".../ValueRefList".
        /// </summary>
        public static string CUSTOM_BLOCK_ENABLED_REF_LIST_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_ENABLED_REF_LIST_TAG;
        public static string CUSTOM_BLOCK_VALUE_REF_LIST_PATH = CUSTOM_BLOCK_PARAMETER_PATH + "/" + CUSTOM_BLOCK_PARAMETER_VALUE_REF_LIST_TAG;


        /// <summary>
        /// Holds "ZONES", the same text as ZONES_BLOCK_TAG further down, though neither field is
        /// built from the other, so editing one leaves the other unchanged.
        /// </summary>
        public static string CUSTOM_BLOCK_ID_ZONE_INDICATOR = "ZONES";


        public static string RIO_BLOCK_TAG = "RIO";
        /// <summary>
        /// Evaluates to "XRio/RIO", the parent of both the DEVICE and the DISTANCE subtrees.
        /// </summary>
        public static string RIO_BLOCK_PATH = XRIO_BLOCK_TAG + "/" + RIO_BLOCK_TAG;
        public static string RIO_BLOCK_NAME_TAG = "NAME";
        public static string RIO_BLOCK_DESCRIPTION_TAG = "DESCRIPTION";

        /// <summary>
        /// RIO-level name and description use upper-case tags ("XRio/RIO/NAME"), unlike the
        /// mixed-case "Name" and "Description" used elsewhere, so the two spellings are distinct
        /// strings.
        /// </summary>
        public static string RIO_BLOCK_NAME_PATH = RIO_BLOCK_PATH + "/" + RIO_BLOCK_NAME_TAG;
        public static string RIO_BLOCK_DESCRIPTION_PATH = RIO_BLOCK_PATH + "/" + RIO_BLOCK_DESCRIPTION_TAG;

        //RIO Model Block
        public static string DEVICE_BLOCK_TAG = "DEVICE";
        /// <summary>
        /// Evaluates to "XRio/RIO/DEVICE"; the nameplate, location, nominal values, residual
        /// factors, limits and misc blocks all extend it.
        /// </summary>
        public static string DEVICE_BLOCK_PATH = RIO_BLOCK_PATH + "/" + DEVICE_BLOCK_TAG;

        //Name Plate Block, specific device parameters
        public static string NAMEPLATE_BLOCK_TAG = "NAMEPLATE";
        /// <summary>
        /// Mixed-case "Name", unlike the upper-case tags around it, giving
        /// "XRio/RIO/DEVICE/NAMEPLATE/Name" for the path two fields below.
        /// </summary>
        public static string NAMEPLATE_BLOCK_NAME_TAG = "Name";
        public static string NAMEPLATE_BLOCK_PATH = DEVICE_BLOCK_PATH + "/" + NAMEPLATE_BLOCK_TAG;
        public static string NAMEPLATE_BLOCK_NAME_PATH = NAMEPLATE_BLOCK_PATH + "/" + NAMEPLATE_BLOCK_NAME_TAG;
        public static string DEVICE_MODEL_TAG = "DEVICE_MODEL";
        public static string MANUFACTURER_TAG = "MANUFACTURER";
        public static string DEVICE_TYPE_TAG = "DEVICE_TYPE";
        public static string SERIALNR_TAG = "SERIALNR";
        public static string ADDITIONAL_INFO2_TAG = "ADDITIONAL_INFO2";
        /// <summary>
        /// Each nameplate field path is the block path plus its tag, for example
        /// "XRio/RIO/DEVICE/NAMEPLATE/SERIALNR".
        /// </summary>
        public static string DEVICE_MODEL_PATH = NAMEPLATE_BLOCK_PATH + "/" + DEVICE_MODEL_TAG;
        public static string MANUFACTURER_PATH = NAMEPLATE_BLOCK_PATH + "/" + MANUFACTURER_TAG;
        public static string DEVICE_TYPE_PATH = NAMEPLATE_BLOCK_PATH + "/" + DEVICE_TYPE_TAG;
        public static string SERIALNR_PATH = NAMEPLATE_BLOCK_PATH + "/" + SERIALNR_TAG;
        public static string ADDITIONAL_INFO2_PATH = NAMEPLATE_BLOCK_PATH + "/" + ADDITIONAL_INFO2_TAG;

        //Location Block, specific device location parameters
        public static string LOCATION_BLOCK_TAG = "LOCATION";
        public static string DEVICE_ADDRESS_TAG = "DEVICE_ADDRESS";
        public static string SUBSTATION_TAG = "SUBSTATION";
        public static string SUBSTATION_ADDRESS_TAG = "SUBSTATION_ADDRESS";
        public static string BAY_TAG = "BAY";
        public static string BAY_ADDRESS_TAG = "BAY_ADDRESS";
        public static string PROTECTED_OBJECT_NAME_TAG = "PROTECTED_OBJECT_NAME";

        /// <summary>
        /// Evaluates to "XRio/RIO/DEVICE/LOCATION"; each location tag above is appended to it in
        /// the same order as declared.
        /// </summary>
        public static string LOCATION_BLOCK_PATH = DEVICE_BLOCK_PATH + "/" + LOCATION_BLOCK_TAG;
        public static string DEVICE_ADDRESS_PATH = LOCATION_BLOCK_PATH + "/" + DEVICE_ADDRESS_TAG;
        public static string SUBSTATION_PATH = LOCATION_BLOCK_PATH + "/" + SUBSTATION_TAG;
        public static string SUBSTATION_ADDRESS_PATH = LOCATION_BLOCK_PATH + "/" + SUBSTATION_ADDRESS_TAG;
        public static string BAY_PATH = LOCATION_BLOCK_PATH + "/" + BAY_TAG;
        public static string BAY_ADDRESS_PATH = LOCATION_BLOCK_PATH + "/" + BAY_ADDRESS_TAG;
        public static string PROTECTED_OBJECT_NAME_PATH = LOCATION_BLOCK_PATH + "/" + PROTECTED_OBJECT_NAME_TAG;


        //NominalValues Block, specific device parameters
        public static string NOMINALVALUES_BLOCK_TAG = "NOMINALVALUES";
        public static string PHASES_TAG = "PHASES";
        public static string FNOM_TAG = "FNOM";
        public static string VNOM_TAG = "VNOM";
        public static string VPRIM_LL_TAG = "VPRIM_LL";
        public static string INOM_TAG = "INOM";
        public static string IPRIM_TAG = "IPRIM";

        /// <summary>
        /// Evaluates to "XRio/RIO/DEVICE/NOMINALVALUES", so FNOM_PATH becomes
        /// "XRio/RIO/DEVICE/NOMINALVALUES/FNOM".
        /// </summary>
        public static string NOMINALVALUES_BLOCK_PATH = DEVICE_BLOCK_PATH + "/" + NOMINALVALUES_BLOCK_TAG;
        public static string PHASES_PATH = NOMINALVALUES_BLOCK_PATH + "/" + PHASES_TAG;
        public static string FNOM_PATH = NOMINALVALUES_BLOCK_PATH + "/" + FNOM_TAG;
        public static string VNOM_PATH = NOMINALVALUES_BLOCK_PATH + "/" + VNOM_TAG;
        public static string VPRIM_LL_PATH = NOMINALVALUES_BLOCK_PATH + "/" + VPRIM_LL_TAG;
        public static string INOM_PATH = NOMINALVALUES_BLOCK_PATH + "/" + INOM_TAG;
        public static string IPRIM_PATH = NOMINALVALUES_BLOCK_PATH + "/" + IPRIM_TAG;

        //Residual Factors Block, specific device parameters
        public static string RESIDUALFACTORS_BLOCK_TAG = "RESIDUALFACTORS";
        public static string VLNVN_TAG = "VLNVN";
        public static string ININOM_TAG = "ININOM";

        /// <summary>
        /// Evaluates to "XRio/RIO/DEVICE/RESIDUALFACTORS", giving for example
        /// ".../RESIDUALFACTORS/VLNVN" for the next field.
        /// </summary>
        public static string RESIDUALFACTORS_BLOCK_PATH = DEVICE_BLOCK_PATH + "/" + RESIDUALFACTORS_BLOCK_TAG;
        public static string VLNVN_PATH = RESIDUALFACTORS_BLOCK_PATH + "/" + VLNVN_TAG;
        public static string ININOM_PATH = RESIDUALFACTORS_BLOCK_PATH + "/" + ININOM_TAG;

        //Limits Block, specific device parameters
        public static string LIMITS_BLOCK_TAG = "LIMITS";
        public static string VMAX_LL_TAG = "VMAX_LL";
        public static string IMAX_TAG = "IMAX";

        /// <summary>
        /// Evaluates to "XRio/RIO/DEVICE/LIMITS", with VMAX_LL and IMAX appended below.
        /// </summary>
        public static string LIMITS_BLOCK_PATH = DEVICE_BLOCK_PATH + "/" + LIMITS_BLOCK_TAG;
        public static string VMAX_LL_PATH = LIMITS_BLOCK_PATH + "/" + VMAX_LL_TAG;
        public static string IMAX_PATH = LIMITS_BLOCK_PATH + "/" + IMAX_TAG;


        //Misc Block, specific device parameters
        public static string MISC_BLOCK_TAG = "MISC";
        public static string DEBOUNCETIME_TAG = "DEBOUNCETIME";
        public static string DEGLITCHTIME_TAG = "DEGLITCHTIME";
        public static string OVERLOADSUPTIME_TAG = "OVERLOADSUPTIME";

        /// <summary>
        /// Evaluates to "XRio/RIO/DEVICE/MISC"; the three time tags are appended to it.
        /// </summary>
        public static string MISC_BLOCK_PATH = DEVICE_BLOCK_PATH + "/" + MISC_BLOCK_TAG;
        public static string DEBOUNCETIME_PATH = MISC_BLOCK_PATH + "/" + DEBOUNCETIME_TAG;
        public static string DEGLITCHTIME_PATH = MISC_BLOCK_PATH + "/" + DEGLITCHTIME_TAG;
        public static string OVERLOADSUPTIME_PATH = MISC_BLOCK_PATH + "/" + OVERLOADSUPTIME_TAG;

        //Distance Block, device functional block 
        public static string DISTANCE_BLOCK_TAG = "DISTANCE";
        /// <summary>
        /// DISTANCE is a sibling of DEVICE under RIO, giving "XRio/RIO/DISTANCE" rather than a path
        /// below DEVICE.
        /// </summary>
        public static string DISTANCE_BLOCK_PATH = RIO_BLOCK_PATH + "/" + DISTANCE_BLOCK_TAG;
        /// <summary>
        /// Mixed-case "Description", so this path is "XRio/RIO/DISTANCE/Description" and does not
        /// match the upper-case RIO_BLOCK_DESCRIPTION_TAG.
        /// </summary>
        public static string DISTANCE_BLOCK_DESCRIPTION_TAG = "Description";
        public static string DISTANCE_BLOCK_DESCRIPTION_PATH = DISTANCE_BLOCK_PATH + "/" + DISTANCE_BLOCK_DESCRIPTION_TAG;

        //Protected Object Block, specific device parameters
        public static string PROTECTEDOBJECT_BLOCK_TAG = "PROTECTEDOBJECT";
        public static string PTCONN_TAG = "PTCONN";
        public static string CTSTARPOINT_TAG = "CTSTARPOINT";
        public static string LINEANGLE_TAG = "LINEANGLE";
        public static string KL_MAG_TAG = "KL_MAG";
        public static string KL_ANGLE_TAG = "KL_ANGLE";
        public static string ZM_R_TAG = "ZM_R";
        public static string ZM_X_TAG = "ZM_X";

        /// <summary>
        /// Evaluates to "XRio/RIO/DISTANCE/PROTECTEDOBJECT", for example
        /// ".../PROTECTEDOBJECT/LINEANGLE" for the line angle.
        /// </summary>
        public static string PROTECTEDOBJECT_BLOCK_PATH = DISTANCE_BLOCK_PATH + "/" + PROTECTEDOBJECT_BLOCK_TAG;
        public static string PTCONN_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + PTCONN_TAG;
        public static string CTSTARPOINT_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + CTSTARPOINT_TAG;
        public static string LINEANGLE_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + LINEANGLE_TAG;
        public static string KL_MAG_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + KL_MAG_TAG;
        public static string KL_ANGLE_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + KL_ANGLE_TAG;
        public static string ZM_R_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + ZM_R_TAG;
        public static string ZM_X_PATH = PROTECTEDOBJECT_BLOCK_PATH + "/" + ZM_X_TAG;


        //Protection Device Block, specific device parameters
        public static string PROTECTIONDEVICE_BLOCK_TAG = "PROTECTIONDEVICE";
        public static string ARCRES_TAG = "ARCRES";
        public static string IMPCORR_TAG = "IMPCORR";
        public static string IMPPRIM_TAG = "IMPPRIM";
        public static string CALC_RERL_XEXL_TAG = "CALC_RERL_XEXL";

        /// <summary>
        /// Evaluates to "XRio/RIO/DISTANCE/PROTECTIONDEVICE", the parent of both the tolerances
        /// block and the zones container.
        /// </summary>
        public static string PROTECTIONDEVICE_BLOCK_PATH = DISTANCE_BLOCK_PATH + "/" + PROTECTIONDEVICE_BLOCK_TAG;
        public static string ARCRES_PATH = PROTECTIONDEVICE_BLOCK_PATH + "/" + ARCRES_TAG;
        public static string IMPCORR_PATH = PROTECTIONDEVICE_BLOCK_PATH + "/" + IMPCORR_TAG;
        public static string IMPPRIM_PATH = PROTECTIONDEVICE_BLOCK_PATH + "/" + IMPPRIM_TAG;
        public static string CALC_RERL_XEXL_PATH = PROTECTIONDEVICE_BLOCK_PATH + "/" + CALC_RERL_XEXL_TAG;

        //Tolerances Block, specific device parameters
        public static string TOLERANCES_BLOCK_TAG = "TOLERANCES";
        public static string TTOLPLUS_TAG = "TTOLPLUS";
        public static string TTOLMINUS_TAG = "TTOLMINUS";
        public static string TTOLREL_TAG = "TTOLREL";
        public static string ZTOLREL_TAG = "ZTOLREL";
        public static string ZTOLABS_TAG = "ZTOLABS";

        /// <summary>
        /// Nested one level deeper than the other distance blocks:
        /// "XRio/RIO/DISTANCE/PROTECTIONDEVICE/TOLERANCES".
        /// </summary>
        public static string TOLERANCES_BLOCK_PATH = PROTECTIONDEVICE_BLOCK_PATH + "/" + TOLERANCES_BLOCK_TAG;
        public static string TTOLPLUS_PATH = TOLERANCES_BLOCK_PATH + "/" + TTOLPLUS_TAG;
        public static string TTOLMINUS_PATH = TOLERANCES_BLOCK_PATH + "/" + TTOLMINUS_TAG;
        public static string TTOLREL_PATH = TOLERANCES_BLOCK_PATH + "/" + TTOLREL_TAG;
        public static string ZTOLREL_PATH = TOLERANCES_BLOCK_PATH + "/" + ZTOLREL_TAG;
        public static string ZTOLABS_PATH = TOLERANCES_BLOCK_PATH + "/" + ZTOLABS_TAG;

        //The tags are exactly the same in rio and xrio
        //Zones Block, All Zones Container tag 
        public static string ZONES_BLOCK_TAG = "ZONES";
        /// <summary>
        /// Evaluates to "XRio/RIO/DISTANCE/PROTECTIONDEVICE/ZONES", the last absolute path in the
        /// class.
        /// </summary>
        public static string ZONES_BLOCK_PATH = PROTECTIONDEVICE_BLOCK_PATH + "/" + ZONES_BLOCK_TAG;

        //Individual Zone Block Tags (NO ID for shape)
        public static string ZONE_BLOCK_TAG = "ZONE";
        /// <summary>
        /// Relative path equal to the bare tag "ZONE", with no root prefix, unlike the absolute
        /// paths above.
        /// </summary>
        public static string ZONE_BLOCK_PATH = ZONE_BLOCK_TAG;
        public static string ZONE_ZONE_NAME_TAG = "Name";

        public static string ZONE_ACTIVE_TAG = "ACTIVE";
        public static string ZONE_INDEX_TAG = "INDEX";
        public static string ZONE_TYPE_TAG = "TYPE";
        public static string ZONE_FAULTLOOP_TAG = "FAULTLOOP";
        public static string ZONE_TRIPTIME_TAG = "TRIPTIME";

        /// <summary>
        /// Each zone "path" from here on is just its tag, so ZONE_SHAPE_NAME_PATH is "Name" and
        /// TRIPTIME_SHAPE_PATH is "TRIPTIME".
        /// </summary>
        public static string ZONE_SHAPE_NAME_PATH = ZONE_ZONE_NAME_TAG;

        public static string ACTIVE_SHAPE_PATH = ZONE_ACTIVE_TAG;
        public static string INDEX_SHAPE_PATH = ZONE_INDEX_TAG;
        public static string TYPE_SHAPE_PATH = ZONE_TYPE_TAG;
        public static string FAULTLOOP_SHAPE_PATH = ZONE_FAULTLOOP_TAG;
        public static string TRIPTIME_SHAPE_PATH = ZONE_TRIPTIME_TAG;

        //We have two level hierarchy, PArameter=>Value
        //Some Shape values
        public static string SHAPE_ZONE_VALUE_TAG = "Value";
        public static string SHAPE_ZONE_VALUE_FORMULA_TAG = "ValueFormula";
        public static string SHAPE_ZONE_VALUE_REF_TAG = "ValueRefList";
        public static string SHAPE_ZONE_VALUE_REF_PARAM_TAG = "RefParam";
        public static string SHAPE_ZONE_VALUE_ENUM_PARAM_TAG = "RefEnum";
        public static string SHAPE_ZONE_VALUE_REF_PARAM_NAME_TAG = "RefId";

        /// <summary>
        /// The Enabled group reuses "RefParam", "RefEnum" and "RefId" from the Value group, so the
        /// entries of the two reference lists differ only by their parent list element.
        /// </summary>
        public static string SHAPE_ZONE_ENABLED_FORMULA_TAG = "EnabledFormula";
        public static string SHAPE_ZONE_ENABLED_REF_TAG = "EnabledRefList";
        public static string SHAPE_ZONE_ENABLED_REF_PARAM_TAG = "RefParam";
        public static string SHAPE_ZONE_ENABLED_ENUM_PARAM_TAG = "RefEnum";
        public static string SHAPE_ZONE_ENABLED_REF_PARAM_NAME_TAG = "RefId";

        /// <summary>
        /// Same "Name" and "Description" text as the CUSTOM Parameter tags, declared independently.
        /// </summary>
        public static string SHAPE_ZONE_NAME_TAG = "Name";
        public static string SHAPE_ZONE_DESCRIPTION_TAG = "Description";

        //Mho Shape, specific shape parameters
        public static string MHOSHAPE_BLOCK_TAG = "MHOSHAPE";
        public static string MHOSHAPE_ANGLE_TAG = "ANGLE";
        public static string MHOSHAPE_REACH_TAG = "REACH";
        public static string MHOSHAPE_OFFSET_TAG = "OFFSET";
        public static string MHOSHAPE_INVERT_TAG = "INVERT";

        /// <summary>
        /// Relative paths rooted at the shape tag, for example "MHOSHAPE/REACH"; they carry no zone
        /// or root prefix.
        /// </summary>
        public static string MHOSHAPE_BLOCK_PATH = MHOSHAPE_BLOCK_TAG;
        public static string MHOSHAPE_ANGLE_PATH = MHOSHAPE_BLOCK_PATH + "/" + MHOSHAPE_ANGLE_TAG;
        public static string MHOSHAPE_REACH_PATH = MHOSHAPE_BLOCK_PATH + "/" + MHOSHAPE_REACH_TAG;
        public static string MHOSHAPE_OFFSET_PATH = MHOSHAPE_BLOCK_PATH + "/" + MHOSHAPE_OFFSET_TAG;
        public static string MHOSHAPE_INVERT_PATH = MHOSHAPE_BLOCK_PATH + "/" + MHOSHAPE_INVERT_TAG;

        //Lens Tomato Shape, specific shape  parameters
        public static string LENSTOMATOSHAPE_BLOCK_TAG = "LENSTOMATOSHAPE";
        /// <summary>
        /// ANGLE, REACH, OFFSET and INVERT have the same text as the MHOSHAPE tags, so only the
        /// block prefix tells the two shapes' paths apart, as in "MHOSHAPE/ANGLE" versus
        /// "LENSTOMATOSHAPE/ANGLE".
        /// </summary>
        public static string LENSTOMATOSHAPE_ANGLE_TAG = "ANGLE";
        public static string LENSTOMATOSHAPE_REACH_TAG = "REACH";
        public static string LENSTOMATOSHAPE_OFFSET_TAG = "OFFSET";
        public static string LENSTOMATOSHAPE_INVERT_TAG = "INVERT";
        public static string LENSTOMATOSHAPE_WIDTH_TAG = "WIDTH";
        public static string LENSTOMATOSHAPE_RATIO_AB_TAG = "RATIO_AB";

        /// <summary>
        /// Named LENSTOMATO_ but built from LENSTOMATOSHAPE_BLOCK_TAG, so its value is
        /// "LENSTOMATOSHAPE" and WIDTH_PATH becomes "LENSTOMATOSHAPE/WIDTH".
        /// </summary>
        public static string LENSTOMATO_BLOCK_PATH = LENSTOMATOSHAPE_BLOCK_TAG;
        public static string LENSTOMATOSHAPE_ANGLE_PATH = LENSTOMATO_BLOCK_PATH + "/" + LENSTOMATOSHAPE_ANGLE_TAG;
        public static string LENSTOMATOSHAPE_REACH_PATH = LENSTOMATO_BLOCK_PATH + "/" + LENSTOMATOSHAPE_REACH_TAG;
        public static string LENSTOMATOSHAPE_OFFSET_PATH = LENSTOMATO_BLOCK_PATH + "/" + LENSTOMATOSHAPE_OFFSET_TAG;
        public static string LENSTOMATOSHAPE_INVERT_PATH = LENSTOMATO_BLOCK_PATH + "/" + LENSTOMATOSHAPE_INVERT_TAG;
        public static string LENSTOMATOSHAPE_WIDTH_PATH = LENSTOMATO_BLOCK_PATH + "/" + LENSTOMATOSHAPE_WIDTH_TAG;
        public static string LENSTOMATOSHAPE_RATIO_AB_PATH = LENSTOMATO_BLOCK_PATH + "/" + LENSTOMATOSHAPE_RATIO_AB_TAG;

        //Basic shape block
        public static string GENERICSHAPE_BLOCK_TAG = "GENERICSHAPE";
        public static string GENERICSHAPE_BLOCK_INVERT_TAG = "INVERT";
        public static string GENERICSHAPE_BLOCK_AUTOCLOSE_TAG = "AUTOCLOSE";

        /// <summary>
        /// Relative root "GENERICSHAPE", which the LINE and ARC paths below both extend.
        /// </summary>
        public static string GENERICSHAPE_BLOCK_PATH = GENERICSHAPE_BLOCK_TAG;
        public static string GENERICSHAPE_BLOCK_INVERT_PATH = GENERICSHAPE_BLOCK_PATH + "/" + GENERICSHAPE_BLOCK_INVERT_TAG;
        public static string GENERICSHAPE_BLOCK_AUTOCLOSE_PATH = GENERICSHAPE_BLOCK_PATH + "/" + GENERICSHAPE_BLOCK_AUTOCLOSE_TAG;

        //Line Shape Point Block
        public static string LINE_BLOCK_TAG = "LINE";
        public static string LINE_REFPOINT_TYPE_TAG = "REFPOINT_TYPE";
        public static string LINE_REFPOINT_R_TAG = "REFPOINT_R";
        public static string LINE_REFPOINT_X_TAG = "REFPOINT_X";
        public static string LINE_REFPOINT_MAG_TAG = "REFPOINT_MAG";
        public static string LINE_REFPOINT_ANGLE_TAG = "REFPOINT_ANGLE";
        public static string LINE_ANGLE_TAG = "ANGLE";
        public static string LINE_INSIDE_TAG = "INSIDE";

        /// <summary>
        /// Evaluates to "GENERICSHAPE/LINE", so the reference-point paths become
        /// "GENERICSHAPE/LINE/REFPOINT_R" and so on.
        /// </summary>
        public static string LINE_BLOCK_PATH = GENERICSHAPE_BLOCK_PATH + "/" + LINE_BLOCK_TAG;
        public static string LINE_REFPOINT_TYPE_PATH = LINE_BLOCK_PATH + "/" + LINE_REFPOINT_TYPE_TAG;
        public static string LINE_REFPOINT_R_PATH = LINE_BLOCK_PATH + "/" + LINE_REFPOINT_R_TAG;
        public static string LINE_REFPOINT_X_PATH = LINE_BLOCK_PATH + "/" + LINE_REFPOINT_X_TAG;
        public static string LINE_REFPOINT_MAG_PATH = LINE_BLOCK_PATH + "/" + LINE_REFPOINT_MAG_TAG;
        public static string LINE_REFPOINT_ANGLE_PATH = LINE_BLOCK_PATH + "/" + LINE_REFPOINT_ANGLE_TAG;
        public static string LINE_ANGLE_PATH = LINE_BLOCK_PATH + "/" + LINE_ANGLE_TAG;
        public static string LINE_INSIDE_PATH = LINE_BLOCK_PATH + "/" + LINE_INSIDE_TAG;

        //Arc Shape Point Block, subset of generic-shape
        public static string ARC_BLOCK_TAG = "ARC";

        /// <summary>
        /// The five reference-point tags repeat the LINE spellings, so LINE and ARC segments differ
        /// only in their block tag.
        /// </summary>
        public static string ARC_REFPOINT_TYPE_TAG = "REFPOINT_TYPE";
        public static string ARC_REFPOINT_R_TAG = "REFPOINT_R";
        public static string ARC_REFPOINT_X_TAG = "REFPOINT_X";
        public static string ARC_REFPOINT_MAG_TAG = "REFPOINT_MAG";
        public static string ARC_REFPOINT_ANGLE_TAG = "REFPOINT_ANGLE";
        public static string ARC_RADIUS_TAG = "RADIUS";
        public static string ARC_STARTANGLE_TAG = "STARTANGLE";
        public static string ARC_ENDANGLE_TAG = "ENDANGLE";
        public static string ARC_INSIDE_TAG = "INSIDE";
        public static string ARC_DIR_TAG = "DIR";

        /// <summary>
        /// Evaluates to "GENERICSHAPE/ARC", the parent of the arc paths below.
        /// </summary>
        public static string ARC_BLOCK_PATH = GENERICSHAPE_BLOCK_PATH + "/" + ARC_BLOCK_TAG;
        /// <summary>
        /// Built from LINE_REFPOINT_TYPE_TAG instead of ARC_REFPOINT_TYPE_TAG; both are
        /// "REFPOINT_TYPE", so the value is "GENERICSHAPE/ARC/REFPOINT_TYPE", but changing the LINE
        /// tag would also change this path.
        /// </summary>
        public static string ARC_REFPOINT_TYPE_PATH = ARC_BLOCK_PATH + "/" + LINE_REFPOINT_TYPE_TAG;
        public static string ARC_REFPOINT_R_PATH = ARC_BLOCK_PATH + "/" + ARC_REFPOINT_R_TAG;
        public static string ARC_REFPOINT_X_PATH = ARC_BLOCK_PATH + "/" + ARC_REFPOINT_X_TAG;
        public static string ARC_REFPOINT_MAG_PATH = ARC_BLOCK_PATH + "/" + ARC_REFPOINT_MAG_TAG;
        public static string ARC_REFPOINT_ANGLE_PATH = ARC_BLOCK_PATH + "/" + ARC_REFPOINT_ANGLE_TAG;
        public static string ARC_RADIUS_PATH = ARC_BLOCK_PATH + "/" + ARC_RADIUS_TAG;
        public static string ARC_STARTANGLE_PATH = ARC_BLOCK_PATH + "/" + ARC_STARTANGLE_TAG;
        public static string ARC_ENDANGLE_PATH = ARC_BLOCK_PATH + "/" + ARC_ENDANGLE_TAG;
        public static string ARC_INSIDE_PATH = ARC_BLOCK_PATH + "/" + ARC_INSIDE_TAG;
        public static string ARC_DIR_PATH = ARC_BLOCK_PATH + "/" + ARC_DIR_TAG;

        /// <summary>
        /// Evaluates to "GENERICSHAPE/LINE|GENERICSHAPE/ARC". In XPath, "|" is the union operator,
        /// so a query with this string would match line and arc elements in document order.
        /// </summary>
        public static string LINE_OR_ARC_PATH = GENERICSHAPE_BLOCK_PATH + "/" + LINE_BLOCK_TAG + "|" + GENERICSHAPE_BLOCK_PATH + "/" + ARC_BLOCK_TAG;
    }
}
