/*
 * Describes one camera property in a form that can be saved and loaded with XML serialization and
 * later turned into a live property object. Each constructor records the concrete property class
 * and the optional description enum as plain strings, propType and descType, rather than as Type
 * objects. CreateProperty maps those strings back to types, builds the matching property subclass
 * for a camera controller and keeps it in CurrentProperty. UpdateStatus then copies that object's
 * error flags back into the spec so they are saved with it. The two string tables in the
 * constructors and in CreateProperty must stay in step, or a saved spec will no longer rebuild its
 * property.
 */
using System;
namespace TalmeVio.Props
{
   [Serializable]
   public class PropertySpec
   {
      /// <summary>
      /// These constants name the values of the boolean arguments: readOnly false means writeable,
      /// true means read-only.
      /// </summary>
      private const bool WRITEABLE = false;
      private const bool READONLY = true;
      private const bool HASPROPDESC = true;
      private const bool NOPROPDESC = false;
      private const bool ISSTATIC = true;
      private const bool NOTSTATIC = false;
      /// <summary>
      /// Display name, copied by the constructors and passed on only to FixedOptionProperty.
      /// </summary>
      public string propName;
      public uint id;
      /// <summary>
      /// Key naming the property class to build; it stays null when a constructor is given a type
      /// outside its table.
      /// </summary>
      public string propType;
      public bool readOnly;
      public bool isStatic;
      public bool hasPropDesc;
      /// <summary>
      /// Key naming the description enum; an empty string means no description type.
      /// </summary>
      public string descType;
      /// <summary>
      /// Status flags are filled only by UpdateStatus, from the live property's flags.
      /// </summary>
      public bool notSupported;
      public bool notAvailable;
      public bool invalidParameter;
      /// <summary>
      /// Range values are set only by the ranged constructor and forwarded only to RangedSetting.
      /// </summary>
      public uint minimum;
      public uint maximum;
      public uint increment;
      /// <summary>
      /// XmlIgnore keeps the live property, which refers to a camera controller, out of the saved
      /// XML.
      /// </summary>
      [System.Xml.Serialization.XmlIgnore]
      public global::CameraControl2.CameraProperty CurrentProperty;
      /// <summary>
      /// The parameterless constructor is required by XmlSerializer; the deserializer then
      /// overwrites these defaults with the stored values, and propType stays null if none is
      /// stored.
      /// </summary>
      public PropertySpec()
      {
         this.propName = "";
         this.id = 0x00000000;
         this.readOnly = true;
         this.isStatic = true;
         this.hasPropDesc = false;
         this.descType = "";
      }

      /// <summary>
      /// Constructor for properties that may carry a description enum, turning both Type arguments
      /// into string keys.
      /// </summary>
      public PropertySpec(Type type, uint propID, bool readOnly, bool isStatic, bool hasPropDesc, Type ProDescType, string propName)
      {
         descType = "";

         // These are independent checks on exact type equality, so a subclass of a listed type
         // matches none of them and leaves propType null.
         if (type == typeof(global::CameraControls.EnumProperty)) propType = "PropertyWithDesc";
         if (type == typeof(global::CameraControl.OptionProperty)) propType = "PropertyUInt32";
         if (type == typeof(global::CameraControls.CameraProperty)) propType = "PropertySaveTo";
         if (type == typeof(global::CameraControls.StringProperty)) propType = "PropertyString";
         if (type == typeof(global::CameraControl.DateTimeProperty)) propType = "PropertyDateTime";
         if (type == typeof(global::AutoFocusEvents.PowerSourceProperty)) propType = "PropertyBatteryLevel";
         if (type == typeof(global::CameraControls.FixedOptionProperty)) propType = "PropertyCustomFunction";
         if (type == typeof(global::Events.AfPointProperty)) propType = "PropertyPoint";
         if (type == typeof(global::CameraControls.Descriptors)) propType = "PropertyFocusInfo";
         if (type == typeof(global::CameraSdk2.RangedSetting)) propType = "PropertyNumeric";

         // A null or unlisted ProDescType leaves descType as the empty string set above. Several
         // keys drop the underscore from the enum name, for example EdsDriveMode_1DMKII is stored
         // as "EdsDriveMode1DMKII", and CreateProperty maps the same keys back.
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode)) descType = "EdsAEMode";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic4)) descType = "EdsAEMode_Basic4";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic5)) descType = "EdsAEMode_Basic5";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic6)) descType = "EdsAEMode_Basic6";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic7)) descType = "EdsAEMode_Basic7";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic12)) descType = "EdsAEMode_Basic12";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic13)) descType = "EdsAEMode_Basic13";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic14)) descType = "EdsAEMode_Basic14";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic17)) descType = "EdsAEMode_Basic17";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsTv)) descType = "EdsTv";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAv)) descType = "EdsAv";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsISO)) descType = "EdsISO";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsExposureCompensation)) descType = "EdsExposureCompensation";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsMeteringMode)) descType = "EdsMeteringMode";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsWhiteBalance)) descType = "EdsWhiteBalance";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode)) descType = "EdsDriveMode";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_1DMKII)) descType = "EdsDriveMode1DMKII";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_T1i)) descType = "EdsDriveModeT1i";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_SL1)) descType = "EdsDriveModeSL1";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic4)) descType = "EdsDriveModeBasic4";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Simple3)) descType = "EdsDriveModeSimple3";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic6)) descType = "EdsDriveModeBasic6";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic7)) descType = "EdsDriveModeBasic7";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic8)) descType = "EdsDriveModeBasic8";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Simple4)) descType = "EdsDriveModeSimple4";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_60D)) descType = "EdsDriveMode60D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_70D)) descType = "EdsDriveMode70D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_6D)) descType = "EdsDriveMode6D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsAFMode)) descType = "EdsAFMode";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsColorSpace)) descType = "EdsColorSpace";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsPictureStyle)) descType = "EdsPictureStyle";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsBracket)) descType = "EdsBracket";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQuality)) descType = "EdsImageQuality";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy1DMkII)) descType = "EdsImageQualityLegacy1DMkII";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy5D)) descType = "EdsImageQualityLegacy5D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy20D)) descType = "EdsImageQualityLegacy20D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQuality30D)) descType = "EdsImageQuality30D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy350D)) descType = "EdsImageQualityLegacy350D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy)) descType = "EdsImageQualityLegacy";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQuality5D50D)) descType = "EdsImageQuality5D50D";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQuality1Dx)) descType = "EdsImageQuality1Dx";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII)) descType = "EdsImageQuality1DsMkIII";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsBatteryQuality)) descType = "EdsBatteryQuality";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsYesNo)) descType = "EdsYesNo";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsCFExposureLevelIncrements)) descType = "EdsCFExposureLevelIncrements";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsPoint)) descType = "EdsPoint";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsEvfOutputDevice)) descType = "EdsEvfOutputDevice";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsEvfMode)) descType = "EdsEvfMode";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsOnOff)) descType = "EdsOnOff";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsEvfZoom)) descType = "EdsEvfZoom";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsEvfHistogramStatus)) descType = "EdsEvfHistogramStatus";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsEvfAFMode)) descType = "EdsEvfAFMode";
         if (ProDescType == typeof(global::SOLDAFEN.EDSDK.EdsFocusInfo)) descType = "EdsFocusInfo";
         this.id = propID;
         this.readOnly = readOnly;
         this.isStatic = isStatic;
         this.hasPropDesc = hasPropDesc;
         // String.Copy throws ArgumentNullException when propName is null, so a name must always
         // be given.
         this.propName = String.Copy(propName);
      }

      /// <summary>
      /// Constructor for ranged numeric properties; it always stores no description type, so
      /// CreateProperty passes a null dType.
      /// </summary>
      public PropertySpec(Type type, uint propID, bool readOnly, bool isStatic, uint minimum, uint maximum, uint increment, string propName)
      {
         descType = "";

         // The same type table as the other constructor; each new class has to be added to both.
         if (type == typeof(global::CameraControls.EnumProperty)) propType = "PropertyWithDesc";
         if (type == typeof(global::CameraControl.OptionProperty)) propType = "PropertyUInt32";
         if (type == typeof(global::CameraControls.CameraProperty)) propType = "PropertySaveTo";
         if (type == typeof(global::CameraControls.StringProperty)) propType = "PropertyString";
         if (type == typeof(global::CameraControl.DateTimeProperty)) propType = "PropertyDateTime";
         if (type == typeof(global::AutoFocusEvents.PowerSourceProperty)) propType = "PropertyBatteryLevel";
         if (type == typeof(global::CameraControls.FixedOptionProperty)) propType = "PropertyCustomFunction";
         if (type == typeof(global::Events.AfPointProperty)) propType = "PropertyPoint";
         if (type == typeof(global::CameraControls.Descriptors)) propType = "PropertyFocusInfo";
         if (type == typeof(global::CameraSdk2.RangedSetting)) propType = "PropertyNumeric";

         this.id = propID;
         this.descType = "";
         this.readOnly = readOnly;
         this.isStatic = isStatic;
         this.hasPropDesc = false;
         this.propName = String.Copy(propName);
         this.maximum = maximum;
         this.minimum = minimum;
         this.increment = increment;
      }

      /// <summary>
      /// Rebuilds the live property from the stored keys, so it works both on a freshly built spec
      /// and on one loaded from XML.
      /// </summary>
      public global::CameraControl2.CameraProperty CreateProperty(global::CameraSdk2.CameraController CAM)
      {
         // dType starts as object, so a non-empty descType that matches no name below yields
         // typeof(object) rather than null; only an empty descType yields null.
         Type dType = typeof(object);
         global::CameraControl2.CameraProperty res = null;

         if (descType.Length == 0) dType = null;
         // Comparisons ignore case and match the whole string, so "edstv" resolves to EdsTv, while
         // "EdsImageQuality" does not match "EdsImageQualityLegacy".
         if (String.Compare(descType, "EdsAEMode", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode);
         if (String.Compare(descType, "EdsAEMode_Basic4", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic4);
         if (String.Compare(descType, "EdsAEMode_Basic5", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic5);
         if (String.Compare(descType, "EdsAEMode_Basic6", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic6);
         if (String.Compare(descType, "EdsAEMode_Basic7", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic7);
         if (String.Compare(descType, "EdsAEMode_Basic12", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic12);
         if (String.Compare(descType, "EdsAEMode_Basic13", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic13);
         if (String.Compare(descType, "EdsAEMode_Basic14", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic14);
         if (String.Compare(descType, "EdsAEMode_Basic17", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAEMode_Basic17);
         if (String.Compare(descType, "EdsTv", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsTv);
         if (String.Compare(descType, "EdsAv", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAv);
         if (String.Compare(descType, "EdsISO", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsISO);
         if (String.Compare(descType, "EdsExposureCompensation", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsExposureCompensation);
         if (String.Compare(descType, "EdsMeteringMode", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsMeteringMode);
         if (String.Compare(descType, "EdsWhiteBalance", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsWhiteBalance);
         if (String.Compare(descType, "EdsDriveMode", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode);
         if (String.Compare(descType, "EdsDriveMode1DMKII", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_1DMKII);
         if (String.Compare(descType, "EdsDriveModeT1i", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_T1i);
         if (String.Compare(descType, "EdsDriveModeSL1", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_SL1);
         if (String.Compare(descType, "EdsDriveModeBasic4", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic4);
         if (String.Compare(descType, "EdsDriveModeSimple3", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Simple3);
         if (String.Compare(descType, "EdsDriveModeBasic6", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic6);
         if (String.Compare(descType, "EdsDriveModeBasic7", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic7);
         if (String.Compare(descType, "EdsDriveModeBasic8", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Basic8);
         if (String.Compare(descType, "EdsDriveModeSimple4", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_Simple4);
         if (String.Compare(descType, "EdsDriveMode60D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_60D);
         if (String.Compare(descType, "EdsDriveMode70D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_70D);
         if (String.Compare(descType, "EdsDriveMode6D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsDriveMode_6D);
         if (String.Compare(descType, "EdsAFMode", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsAFMode);
         if (String.Compare(descType, "EdsColorSpace", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsColorSpace);
         if (String.Compare(descType, "EdsPictureStyle", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsPictureStyle);
         if (String.Compare(descType, "EdsBracket", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsBracket);
         if (String.Compare(descType, "EdsImageQuality", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQuality);
         if (String.Compare(descType, "EdsImageQualityLegacy1DMkII", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy1DMkII);
         if (String.Compare(descType, "EdsImageQualityLegacy5D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy5D);
         if (String.Compare(descType, "EdsImageQualityLegacy20D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy20D);
         if (String.Compare(descType, "EdsImageQuality30D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQuality30D);
         if (String.Compare(descType, "EdsImageQualityLegacy350D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy350D);
         if (String.Compare(descType, "EdsImageQualityLegacy", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQualityLegacy);
         if (String.Compare(descType, "EdsImageQuality5D50D", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQuality5D50D);
         if (String.Compare(descType, "EdsImageQuality1Dx", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQuality1Dx);
         if (String.Compare(descType, "EdsImageQuality1DsMkIII", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII);
         if (String.Compare(descType, "EdsBatteryQuality", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsBatteryQuality);
         if (String.Compare(descType, "EdsYesNo", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsYesNo);
         if (String.Compare(descType, "EdsCFExposureLevelIncrements", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsCFExposureLevelIncrements);
         if (String.Compare(descType, "EdsPoint", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsPoint);
         if (String.Compare(descType, "EdsEvfOutputDevice", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsEvfOutputDevice);
         if (String.Compare(descType, "EdsEvfMode", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsEvfMode);
         if (String.Compare(descType, "EdsOnOff", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsOnOff);
         if (String.Compare(descType, "EdsEvfZoom", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsEvfZoom);
         if (String.Compare(descType, "EdsEvfHistogramStatus", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsEvfHistogramStatus);
         if (String.Compare(descType, "EdsEvfAFMode", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsEvfAFMode);
         if (String.Compare(descType, "EdsFocusInfo", true) == 0) dType = typeof(global::SOLDAFEN.EDSDK.EdsFocusInfo);

         // Each subclass receives only the arguments its constructor takes; DateTimeProperty,
         // AfPointProperty and Descriptors get just the controller and id. If propType matches
         // none of these names, res stays null.
         if (String.Compare(propType, "PropertyWithDesc", true) == 0) res = new global::CameraControls.EnumProperty(CAM, id, readOnly, isStatic, hasPropDesc, dType);
         if (String.Compare(propType, "PropertyUInt32", true) == 0) res = new global::CameraControl.OptionProperty(CAM, id, readOnly, isStatic, hasPropDesc, dType);
         if (String.Compare(propType, "PropertySaveTo", true) == 0) res = new global::CameraControls.CameraProperty(CAM, id, readOnly, hasPropDesc);
         if (String.Compare(propType, "PropertyString", true) == 0) res = new global::CameraControls.StringProperty(CAM, id, readOnly, isStatic);
         if (String.Compare(propType, "PropertyDateTime", true) == 0) res = new global::CameraControl.DateTimeProperty(CAM, id);
         if (String.Compare(propType, "PropertyBatteryLevel", true) == 0) res = new global::AutoFocusEvents.PowerSourceProperty(CAM, id, readOnly, isStatic, hasPropDesc);
         if (String.Compare(propType, "PropertyCustomFunction", true) == 0) res = new global::CameraControls.FixedOptionProperty(CAM, id, readOnly, hasPropDesc, dType, propName);
         if (String.Compare(propType, "PropertyPoint", true) == 0) res = new global::Events.AfPointProperty(CAM, id);
         if (String.Compare(propType, "PropertyFocusInfo", true) == 0) res = new global::CameraControls.Descriptors(CAM, id);
         if (String.Compare(propType, "PropertyNumeric", true) == 0) res = new global::CameraSdk2.RangedSetting(CAM, id, readOnly, isStatic, minimum, maximum, increment);

         // The new object is kept so UpdateStatus can later read its flags; this replaces any
         // property built by an earlier call.
         CurrentProperty = res;
         return res;
      }

      /// <summary>
      /// Requires CreateProperty to have stored a non-null CurrentProperty first; it copies the
      /// three error flags so they are saved with the spec.
      /// </summary>
      public void UpdateStatus()
      {
         notAvailable = CurrentProperty.NotAvailable;
         notSupported = CurrentProperty.NotSupported;
         invalidParameter = CurrentProperty.InvalidParam;
      }
   }
   }
