/*
 * Builds a per-camera model from the connected camera's name and serial number. The name is first
 * resolved to an EOSModel value by substring matching. A CameraProfile is then loaded from XML or
 * made from built-in settings, and camera property objects are created from its property specs and
 * sorted into categorised lists. Frequently used properties are cached in fields so later code
 * needs no repeated searches. Helper methods find properties by ID or by name and write, verify or
 * reset them through the controller's shutterController, and SaveCameraProfile writes the profile
 * back as XML.
 */
namespace TalmeVio
{
  using System;
  using System.Collections;
  using System.Xml.Serialization;
  using System.Reflection;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using CameraControl;
  using CameraControl2;
  using CameraControls;
  using CameraSdk2;
  using Props;
  using CameraController = CameraControl2.CameraController;
  using CameraProperty = CameraControl2.CameraProperty;
  using System.Collections.Generic;

  /// <summary>
  /// Holds the profile and the live property objects for one camera. The constructor must finish
  /// before any other instance member is used, because the lists, the cached properties and
  /// modelProfile are only filled there.
  /// </summary>
  public class CameraModel
  {
    // camera property ids
    private const uint kEdsPropID_SaveTo = 11;
    private const uint kEdsPropID_ExposureCompensation = 9;
    private const uint kEdsPropID_ImageQuality = 256;
    private const uint kEdsPropID_FocusInfo = 260;
    private const uint kEdsPropID_WhiteBalance = 262;
    private const uint kEdsPropID_ColorTemperature = 263;
    private const uint kEdsPropID_AEMode = 1024;
    private const uint kEdsPropID_DriveMode = 1025;
    private const uint kEdsPropID_ISOSpeed = 1026;
    private const uint kEdsPropID_Av = 1029;
    private const uint kEdsPropID_Tv = 1030;
    private const uint kEdsPropID_AvailableShots = 1034;
    private const uint kEdsPropID_Evf_Mode = 1281;
    private const uint kEdsPropID_Evf_AFMode = 1294;
    /// <summary>
    /// Exposure compensation can appear more than once under the same ID, so the constructor also
    /// compares InParam with this value to choose the one-step variant for propertyExposureSteps.
    /// </summary>
    private const uint kEdsInParam_ExposureCompensation_OneStep = 257;

    /// <summary>
    /// SaveCameraProfile and LoadCameraProfile both build their XmlSerializer with this namespace,
    /// so a file is only read back if it was written with the same one.
    /// </summary>
    private const string ProfileNamespace = "http://www.camera-profiles.example";

    /// <summary>
    /// Source of every setting exposed by the properties below and the object that gets serialised;
    /// the constructor always assigns it before anything reads it.
    /// </summary>
    public CameraProfile  modelProfile;
    /// <summary>
    /// Each category list holds property objects created from the matching spec list in
    /// modelProfile, in the spec order.
    /// </summary>
    public ArrayList      controlProperties;
    public ArrayList      setupProperties;
    public ArrayList      statusProperties;
    public ArrayList      bodyProperties;
    public ArrayList      otherProperties;
    /// <summary>
    /// Setup properties followed by control properties, in that order.
    /// </summary>
    public ArrayList      initialProperties;
    /// <summary>
    /// Concatenation of the control, setup, status, body and other lists in that order; the
    /// name-based helpers and the ID scan in the constructor search this list.
    /// </summary>
    public ArrayList      allProperties;
    private string        fullCameraName;
    private string        modelName;
    public EOSModel       eosModel;
    /// <summary>
    /// Per-camera file under the user's Personal folder, named from the model name and serial
    /// number; SaveCameraProfile always writes here.
    /// </summary>
    public string         cameraSpecificProfilePathName;
    /// <summary>
    /// Shared per-model file under CommonApplicationData, only read as a fallback when no
    /// per-camera file loads.
    /// </summary>
    public string         modelSpecificProfilePathName;
    /// <summary>
    /// Filled by the ID scan in the constructor; any field whose ID is missing from the profile
    /// stays null.
    /// </summary>
    public OptionProperty       propertyAEMode;
    public EnumProperty         propertyTv;
    public EnumProperty         propertyAv;
    public EnumProperty         propertyISO;
    public OptionProperty       propertyAvailableShots;
    public OptionProperty       propertyEvfMode;
    public OptionProperty       propertyEvfAFMode;
    public CameraProperty       propertySaveTo;
    public CameraProperty       propertyImageQuality;
    public OptionProperty       propertyDriveMode;
    public Descriptors          propertyFocusInfo;
    public RangedSetting        propertyColorTemp;
    public EnumProperty         propertyWhiteBalance;
    public FixedOptionProperty  propertyExposureSteps;

    // parameters read from camera profile
    // read only parameters
    public string ModelName { get { return( modelName ); } }
    /// <summary>
    /// Read-only because it comes straight from the profile; the value 1 makes the constructor mark
    /// every property as requiring locking.
    /// </summary>
    public uint CameraType { get { return( modelProfile.cameraType ); } }

    /// <summary>
    /// Each of these setters writes straight into modelProfile, so a change is kept in the XML the
    /// next time SaveCameraProfile runs.
    /// </summary>
    public bool CanBulbEnd { get { return( modelProfile.canBulbEnd ); } set { modelProfile.canBulbEnd = value; } }
    public bool CanClickWBEvf { get { return( modelProfile.canClickWBEvf ); } set { modelProfile.canClickWBEvf = value; } }
    public bool CanDoAfEvf { get { return( modelProfile.canDoAfEvf ); } set { modelProfile.canDoAfEvf = value; } }
    public bool CanDriveLensEvf { get { return( modelProfile.canDriveLensEvf ); } set { modelProfile.canDriveLensEvf = value; } }
    public bool CanEvfAFMode { get { return( modelProfile.canEvfAFMode ); } set { modelProfile.canEvfAFMode = value; } }
    public bool CanFocusInfo { get { return( modelProfile.canFocusInfo ); } set { modelProfile.canFocusInfo = value; } }
    public bool CanLensName { get { return( modelProfile.canLensName ); } set { modelProfile.canLensName = value; } }
    public bool CanLensStatus { get { return( modelProfile.canLensStatus ); } set { modelProfile.canLensStatus = value; } }
    public bool CanLiveView { get { return( modelProfile.canLiveView ); } set { modelProfile.canLiveView = value; } }
    public bool CanShutterButton { get { return( modelProfile.canShutterButton ); } set { modelProfile.canShutterButton = value; } }
    public bool IsEOS1Series1 { get { return( modelProfile.isEOS1Series ); } set { modelProfile.isEOS1Series = value; } }
    public bool RequiresLocking { get { return( modelProfile.requiresLocking ); } set { modelProfile.requiresLocking = value; } }

    // Timing 
    public int LiveViewDriveLensSleep
    { 
      get { return( modelProfile.liveViewDriveLensSleep ); }
      // Values below 50 fall back to 100 and values above 1000 are capped, so 30 gives 100, 2000
      // gives 1000 and 500 stays 500.
      set
      {
        if ( value < 50 )   value = 100;
        if ( value > 1000 ) value = 1000;
        modelProfile.liveViewDriveLensSleep = value;
      }
    }
    public int PropertyRWBusySleep
    { 
      get { return( modelProfile.propertyRWBusySleep ); }
      // Values below 50 fall back to 300 and values above 1000 are capped, e.g. 10 gives 300 and
      // 5000 gives 1000.
      set
      {
        if ( value < 50 )   value = 300;
        if ( value > 1000 ) value = 1000;
        modelProfile.propertyRWBusySleep = value;
      }
    }
    public int PropertyRWMaxBusyCount
    { 
      get { return( modelProfile.propertyRWMaxBusyCount ); }
      // Values below 3 fall back to 30 and values above 100 are capped, so 2 becomes 30 and 150
      // becomes 100.
      set
      {
        if ( value < 3 )    value = 30;
        if ( value > 100 )  value = 100;
        modelProfile.propertyRWMaxBusyCount = value;
      }
    }
    public int PropertyRWMaxBusyCountDownload
    { 
      get { return( modelProfile.propertyRWMaxBusyCountDownload ); }
      // Clamped to the range 1 to 30, so 0 becomes 1 and 45 becomes 30.
      set
      {
        if ( value < 1 )   value = 1;
        if ( value > 30 )  value = 30;
        modelProfile.propertyRWMaxBusyCountDownload = value;
      }
    }
    public bool DownloadInBlocks { get { return( modelProfile.downloadInBlocks ); } set { modelProfile.downloadInBlocks = value; } }
    public int DownloadBlockSizeInK
    { 
      get { return( modelProfile.downloadBlockSizeInK ); }
      // Clamped to the range 512 to 4096 kilobytes, e.g. 256 gives 512 and 8192 gives 4096.
      set
      {
        if ( value < 512 ) value = 512;
        if ( value > 4096 ) value = 4096;
        modelProfile.downloadBlockSizeInK = value;
      }
    }

    // Support for camera families
    public enum EOSModel : uint
    {
      // extra for types and missing
/*00*/      EOS_Unknown = 0,
/*01*/      EOS_1Ds_Mark_III,
/*02*/      EOS_1D_Mark_III,
/*03*/      EOS_1D_Mark_IV,
/*04*/      EOS_1D_X_Mark_II,
/*05*/      EOS_1D_X,
/*06*/      EOS_7D_Mark_II,
/*07*/      EOS_7D,
/*08*/      EOS_6D_Mark_II,
/*09*/      EOS_6D,
/*10*/      EOS_5DS_R,
/*11*/      EOS_5DS,
/*12*/      EOS_5D_Mark_III,
/*13*/      EOS_5D_Mark_II,
/*14*/      EOS_5D_Mark_IV,
/*15*/      EOS_30D,
/*16*/      EOS_40D,
/*17*/      EOS_50D,
/*18*/      EOS_60D,
/*19*/      EOS_70D,
/*20*/      EOS_77D,
/*21*/      EOS_80D,
/*22*/      EOS_DIGITAL_REBEL_XTi,
/*23*/      EOS_DIGITAL_REBEL_XSi,
/*24*/      EOS_REBEL_T1i,
/*25*/      EOS_REBEL_T2i,
/*26*/      EOS_REBEL_T3i,
/*27*/      EOS_REBEL_T4i,
/*28*/      EOS_REBEL_T5i,
/*29*/      EOS_REBEL_T6i,
/*30*/      EOS_REBEL_T6s,
/*31*/      EOS_REBEL_T7i,
/*32*/      EOS_REBEL_T3,
/*33*/      EOS_REBEL_T5,
/*34*/      EOS_REBEL_T6,
/*35*/      EOS_REBEL_T7,
/*36*/      EOS_REBEL_T100,
/*37*/      EOS_DIGITAL_REBEL_XS,
/*38*/      EOS_REBEL_SL1,
/*39*/      EOS_REBEL_SL2,
/*40*/      EOS_Type1_Cameras_Follow,
/*41*/      EOS_20Da,
/*42*/      EOS_20D,
/*43*/      EOS_1D_Mark_II_N,
/*44*/      EOS_1D_Mark_II,
/*45*/      EOS_1Ds_Mark_II,
/*46*/      EOS_5D,
/*47*/      EOS_Kiss_N_REBEL_XT_350D,
      // don't put anything after this
      EOS_NOT_FOUND,
    }

    /// <summary>
    /// Maps a camera name to an EOSModel, returning EOS_Unknown when nothing matches. The first
    /// pass tests each enum name, in declaration order, as a substring of the normalised name, and
    /// the first hit wins. That is why any enum name contained in another must be declared after
    /// it: EOS_1D_Mark_III comes before EOS_1D_Mark_II, and EOS_REBEL_T3i before EOS_REBEL_T3. The
    /// second pass runs only if the first finds nothing and tries model numbers and alternative
    /// names in a fixed order.
    /// </summary>
    private static EOSModel FindCameraType( string cameraName )
    {
      EOSModel  eosCamera = EOSModel.EOS_Unknown;
      // Hyphens and spaces become underscores so camera names line up with enum names, e.g. "EOS
      // 7D Mark II" becomes "EOS_7D_Mark_II", which uppercased matches EOS_7D_Mark_II before the
      // shorter EOS_7D is reached.
      string    name = string.Copy( cameraName ).Replace( "-", "_" ).Replace( " ", "_" );
      bool  foundCamera = false;

      // check camera type into full model name. 
      foreach ( EOSModel model in Enum.GetValues( typeof( EOSModel ) ) )
      { string eosModelString;
        // Once a model is found, the remaining values are skipped, so only the first match in
        // declaration order is kept.
        if ( !foundCamera )
        {
          eosModelString = Enum.GetName( typeof( EOSModel ), model );
          // Both sides are uppercased, so the match ignores case.
          if ( name.ToUpper().Contains( Enum.GetName( typeof( EOSModel ), model ).ToUpper() ))
          { 
            eosCamera = model;
            foundCamera = true;
          }
        }
      }
      // if no luck, check if we have got any model ID's but not the full thing. 
      if ( !foundCamera )
      {
        // 350D Kiss N
        if ( !foundCamera && (name.ToUpper().Contains( "350D" ) ) )
          { 
            eosCamera = EOSModel.EOS_Kiss_N_REBEL_XT_350D;
            foundCamera = true;
          }
        // 400D Kiss X
        if ( !foundCamera && (name.ToUpper().Contains( "400D" ) ) )
        { 
          eosCamera = EOSModel.EOS_DIGITAL_REBEL_XTi;
          foundCamera = true;
        }
        // 450D Kiss X2
        if ( !foundCamera && (name.ToUpper().Contains( "450D" ) ) )
        { 
          eosCamera = EOSModel.EOS_DIGITAL_REBEL_XSi;
          foundCamera = true;
        }
        // 1500D EOS Rebel T7 or Kiss X70/X80 or EOS 8000D
        if ( !foundCamera && (name.ToUpper().Contains( "1500D" ) ) )
        { 
          // Must be tested before "500D", because a name containing "1500D" also contains "500D"
          // and would otherwise map to EOS_REBEL_T1i.
          eosCamera = EOSModel.EOS_REBEL_T7;
          foundCamera = true;
        }
        // 500D Kiss X3
        if ( !foundCamera && (name.ToUpper().Contains( "500D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T1i;
          foundCamera = true;
        }
        // 550D Kiss X4
        if ( !foundCamera && (name.ToUpper().Contains( "550D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T2i;
          foundCamera = true;
        }
        // 600D Kiss X5
        if ( !foundCamera && (name.ToUpper().Contains( "600D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T3i;
          foundCamera = true;
        }
        // 650D Kiss X6i
        if ( !foundCamera && (name.ToUpper().Contains( "650D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T4i;
          foundCamera = true;
        }
        // 1000D Kiss-F
        if ( !foundCamera && (name.ToUpper().Contains( "1000D" ) ) )
        { 
          // "1000D" and "1100D" are tested before "100D"; "1100D" contains "100D" and would
          // otherwise map to EOS_REBEL_SL1.
          eosCamera = EOSModel.EOS_DIGITAL_REBEL_XS;
          foundCamera = true;
        }
        // 1100D Kiss X50
        if ( !foundCamera && (name.ToUpper().Contains( "1100D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T3;
          foundCamera = true;
        }
        // 100D Kiss X7
        if ( !foundCamera && (name.ToUpper().Contains( "100D" ) ) )
        { 
          // Only reached when the longer numbers tested above did not match.
          eosCamera = EOSModel.EOS_REBEL_SL1;
          foundCamera = true;
        }
        // 700D Kiss X7i
        if ( !foundCamera && (name.ToUpper().Contains( "700D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T5i;
          foundCamera = true;
        }
        // 1200D Kiss X70
        if ( !foundCamera && (name.ToUpper().Contains( "1200D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T5;
          foundCamera = true;
        }
        // 750D Kiss X8i
        if ( !foundCamera && (name.ToUpper().Contains( "750D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T6i;
          foundCamera = true;
        }
        // 760D 8000D
        if ( !foundCamera && (name.ToUpper().Contains( "760D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T6s;
          foundCamera = true;
        }
        // 1300D Kiss X80
        if ( !foundCamera && (name.ToUpper().Contains( "1300D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T6;
          foundCamera = true;
        }
        // 200D Kiss X9
        if ( !foundCamera && (name.ToUpper().Contains( "200D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_SL2;
          foundCamera = true;
        }
        // 800D Kiss X9i
        if ( !foundCamera && (name.ToUpper().Contains( "800D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T7i;
          foundCamera = true;
        }
        // 2000D Kiss X90
        if ( !foundCamera && (name.ToUpper().Contains( "2000D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T7;
          foundCamera = true;
        }
        // 4000D
        if ( !foundCamera && (name.ToUpper().Contains( "4000D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T100;
          foundCamera = true;
        }
        // SL7 is T7/Kiss X90
        if ( !foundCamera && (name.ToUpper().Contains( "SL7" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T7;
          foundCamera = true;
        }

        // catch old catches in any case - will almost certainly fail... 
        // 350D Kiss N REBEL XT
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_N" ) ) )  // N
          { 
            eosCamera = EOSModel.EOS_Kiss_N_REBEL_XT_350D;
            foundCamera = true;
          }
        // Kiss X7i
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X7I" ) ) ) // X7i
        { 
          // "KISS_X7I" is tested before "KISS_X7" because every name containing the first also
          // contains the second.
          eosCamera = EOSModel.EOS_REBEL_T5i;   // 700D
          foundCamera = true;
        }
        // Kiss X7
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X7" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_SL1;  // 100D
          foundCamera = true;
        }
        // Kiss X6i
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X6I" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T4i; // 650D
          foundCamera = true;
        }
        // Kiss X50
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X50" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T3; // 1100D
          foundCamera = true;
        }
        // Kiss X5
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X5" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T3i; // 600D
          foundCamera = true;
        }
        // Kiss X4
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X4" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T2i; // 550D
          foundCamera = true;
        }
        // Kiss X3
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X3" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T1i; // 500D
          foundCamera = true;
        }
        // Kiss Digital X3
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_DIGITAL_X3" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T1i; // 500D
          foundCamera = true;
        }
        // Kiss F
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_F" ) ) )
        { 
          eosCamera = EOSModel.EOS_DIGITAL_REBEL_XS; // 1000D
          foundCamera = true;
        }
        // Kiss x70
        if ( !foundCamera && (name.ToUpper().Contains( "X70" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T5; // 1200D
          foundCamera = true;
        }
        // Rebel T5
        if ( !foundCamera && (name.ToUpper().Contains( "HI" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T5; // 1200D
          foundCamera = true;
        }
        // Kiss X8i
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X8I" ) ) ) // X8i
        { 
          eosCamera = EOSModel.EOS_REBEL_T6i;  // 750D
          foundCamera = true;
        }
        // EOS 8000D
        if ( !foundCamera && (name.ToUpper().Contains( "EOS_8000D" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T6s;
          foundCamera = true;
        }
        // Kiss X80
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X80" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_T6;  // 1300D
          foundCamera = true;
        }
        // Kiss X9i
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X9I" ) ) ) // X9i
        { 
          eosCamera = EOSModel.EOS_REBEL_T7i;  // 800D
          foundCamera = true;
        }
        // Kiss X90
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X90" ) ) )
        { 
          // "KISS_X90" and "KISS_X9I" come before "KISS_X9", which would match both.
          eosCamera = EOSModel.EOS_REBEL_T7;   // 2000D
          foundCamera = true;
        }
        // Kiss X9
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X9" ) ) )
        { 
          eosCamera = EOSModel.EOS_REBEL_SL2;  // 200D
          foundCamera = true;
        }
        // Kiss X
        if ( !foundCamera && (name.ToUpper().Contains( "KISS_X" ) ) )
        { 
          // Broadest Kiss test, so it sits after every more specific "KISS_X..." pattern; any
          // remaining Kiss X name maps to EOS_DIGITAL_REBEL_XTi.
          eosCamera = EOSModel.EOS_DIGITAL_REBEL_XTi; // 400D
          foundCamera = true;
        }
        // EOS 9000D
        if ( !foundCamera && (name.ToUpper().Contains( "EOS_9000D" ) ) )
        { 
          eosCamera = EOSModel.EOS_77D;
          foundCamera = true;
        }
      }
      // Leaves EOS_Unknown when neither pass finds a match.
      if ( !foundCamera ) eosCamera = EOSModel.EOS_Unknown;
      return( eosCamera );
    }

    // verify that the new list of camera model types with extra correct returns the old ones in the proper places
    public static bool isGroupCompatible( string cameraName, int group )
    {
      // Any group number other than 1, 2 or 3 leaves this false, so the method returns false for
      // it.
      bool isCompatible = false;
      EOSModel  eosCamera = FindCameraType( cameraName );

      // Each group is a fixed set of models; the name is resolved through FindCameraType, so an
      // unrecognised name is never in any group.
      switch ( group )
      {
        case 1:
          switch ( eosCamera )
          {
            case EOSModel.EOS_1Ds_Mark_III:
            case EOSModel.EOS_1D_Mark_III:
            case EOSModel.EOS_1D_Mark_IV:    // type 1
            case EOSModel.EOS_7D:            // type 1
            case EOSModel.EOS_5D_Mark_II:    // type 1
            case EOSModel.EOS_30D:
            case EOSModel.EOS_40D:
            case EOSModel.EOS_50D:
            case EOSModel.EOS_DIGITAL_REBEL_XTi:
            case EOSModel.EOS_DIGITAL_REBEL_XSi:
            case EOSModel.EOS_REBEL_T1i:
            case EOSModel.EOS_DIGITAL_REBEL_XS:
            case EOSModel.EOS_20Da:   
            case EOSModel.EOS_20D:
            case EOSModel.EOS_1D_Mark_II_N:
            case EOSModel.EOS_1D_Mark_II:
            case EOSModel.EOS_1Ds_Mark_II:
            case EOSModel.EOS_5D:
            case EOSModel.EOS_Kiss_N_REBEL_XT_350D:
              isCompatible = true;
              break;
            default:
              isCompatible = false;
              break;
          }
          break;
        case 2:   
          // The existing comment below states what this group means; membership is decided only by
          // the listed models.
          switch ( eosCamera )
          {
            // return true only for cameras that need unlocking
            case EOSModel.EOS_1Ds_Mark_III:
            case EOSModel.EOS_1D_Mark_III:
            case EOSModel.EOS_1D_Mark_IV:
            case EOSModel.EOS_7D:                   // type 1
            case EOSModel.EOS_5D_Mark_II:           // type 1
            case EOSModel.EOS_40D:
            case EOSModel.EOS_50D:
            case EOSModel.EOS_60D:
            case EOSModel.EOS_DIGITAL_REBEL_XTi:
            case EOSModel.EOS_DIGITAL_REBEL_XSi:
            case EOSModel.EOS_REBEL_T1i:
            case EOSModel.EOS_REBEL_T2i:
            case EOSModel.EOS_REBEL_T3i:
            case EOSModel.EOS_REBEL_T3:
            case EOSModel.EOS_DIGITAL_REBEL_XS:
              isCompatible = true;
              break;
            default:
              isCompatible = false;
              break;            
          }
          break;
        case 3:
          // The widest set; it includes every model listed for group 2.
          switch ( eosCamera )
          {
            // return true for cameras that we know how to drive lens in evf, get focus info or do wb after an evf live exposure
            case EOSModel.EOS_1Ds_Mark_III:
            case EOSModel.EOS_1D_Mark_III:
            case EOSModel.EOS_1D_Mark_IV:
            case EOSModel.EOS_1D_X_Mark_II:
            case EOSModel.EOS_1D_X:
            case EOSModel.EOS_7D_Mark_II:
            case EOSModel.EOS_7D:                   // type 1
            case EOSModel.EOS_6D_Mark_II:
            case EOSModel.EOS_6D:
            case EOSModel.EOS_5DS_R:
            case EOSModel.EOS_5DS:
            case EOSModel.EOS_5D_Mark_III:
            case EOSModel.EOS_5D_Mark_II:           // type 1
            case EOSModel.EOS_5D_Mark_IV:
            case EOSModel.EOS_40D:
            case EOSModel.EOS_50D:
            case EOSModel.EOS_60D:
            case EOSModel.EOS_70D:
            case EOSModel.EOS_77D:
            case EOSModel.EOS_80D:
            case EOSModel.EOS_DIGITAL_REBEL_XSi:    // this one needs no driving of lens, but lets leave it here...
            case EOSModel.EOS_REBEL_T1i:            // 500D
            case EOSModel.EOS_REBEL_T2i:            // 550D
            case EOSModel.EOS_REBEL_T3i:            // 600D
            case EOSModel.EOS_REBEL_T4i:            // 650D
            case EOSModel.EOS_REBEL_T5i:            // 700D
            case EOSModel.EOS_REBEL_T6i:            // 750D
            case EOSModel.EOS_REBEL_T6s:
            case EOSModel.EOS_REBEL_T7i:            // 800D
            case EOSModel.EOS_REBEL_T3:             // 1100D
            case EOSModel.EOS_REBEL_T5:             // 1200D
            case EOSModel.EOS_REBEL_T6:             // 1300D
            case EOSModel.EOS_REBEL_T7:             // 1500D
            case EOSModel.EOS_REBEL_T100:           // 4000D
            case EOSModel.EOS_DIGITAL_REBEL_XS:     // 1000D
            case EOSModel.EOS_REBEL_SL1:            // 100D
            case EOSModel.EOS_REBEL_SL2:            // 200D
              isCompatible = true;
              break;
            default:
              isCompatible = false;
              break;            
          }
          break;
      }
      return( isCompatible );
    }

    // return the model name string from a name  
    public static string FindModelName( string cameraName )
    {
      // Returns the enum name of the resolved model, e.g. "EOS_Unknown" when nothing matched.
      return( Enum.GetName( typeof( EOSModel ), FindCameraType( cameraName ) ) );
    }

    // return the names of all models in a group
    public static ArrayList GroupNames( int group )
    {
      // Feeds each enum name back through isGroupCompatible; this only lists a model correctly if
      // its own name resolves to itself, which VerifyModelNameOrder checks.
      ArrayList eosCameraList = new ArrayList();
      foreach ( EOSModel model in Enum.GetValues( typeof( EOSModel ) ) )
      { string eosModelString;
        eosModelString = Enum.GetName( typeof( EOSModel ), model );
        // The result holds enum name strings in declaration order, not EOSModel values.
        if ( isGroupCompatible( eosModelString, group ) ) eosCameraList.Add( eosModelString );
      }
      return( eosCameraList );
    }

    /// <summary>
    /// Checks the declaration-order rule that FindCameraType relies on: every enum name must
    /// resolve back to its own value. For example, if EOS_7D were declared before EOS_7D_Mark_II,
    /// "EOS_7D_Mark_II" would resolve to EOS_7D and this would return false.
    /// </summary>
    public static bool VerifyModelNameOrder()
    {
      bool inOrder = true;
      foreach ( EOSModel model in Enum.GetValues( typeof( EOSModel ) ) )
      { 
        string    modelName = Enum.GetName( typeof( EOSModel ), model );
        EOSModel  modelRetrievedByName = FindCameraType( modelName );
        EOSModel  modelReally = (EOSModel) model;

        // A single mismatch makes the result false, but the loop still checks every value.
        if ( modelRetrievedByName != modelReally ) inOrder = false;
      }
      return( inOrder );
    }

    /// <summary>
    /// Writes modelProfile to the per-camera XML file and returns true on success. If the profile
    /// has gatherCameraInfo set, it first merges the values the image quality and drive mode
    /// properties have seen into the profile's lists. Any exception is reported in a message box
    /// and gives false.
    /// </summary>
    public bool SaveCameraProfile()
    {
      bool  saved = false;        

      try
      {
        // refresh the info we save before saving it.    
        modelProfile.RefreshAllProperties();
        // The merge below only runs when information gathering is on, which is also what the
        // constructor copies into the two properties' extraFlag.
        if ( modelProfile.gatherCameraInfo )
        {
          // first the image quality settings
          OptionProperty   propertyList = (OptionProperty) propertyImageQuality;
          // extraFlag is set by the constructor from gatherCameraInfo, so the cache is only used
          // when gathering was on while the properties were created.
          if ( propertyList.extraFlag )
          {
            foreach ( KeyValuePair< string, int> iqValue in propertyList.DisplayValueCache ) 
            {
              // Entries are stored as the display name and the value in hex, e.g. a key "Fine"
              // with value 26 becomes "Fine,1a".
              string  showNameAndValue = string.Format( "{0},{1:x}", iqValue.Key.ToString(), iqValue.Value );
              bool    isInList = false;
              foreach (string iq in modelProfile.imageQualities)
              { 
                // if the string exists cool, otherwise append it... 
                if ( string.Compare( showNameAndValue, iq, true ) == 0 ) isInList = true;
              }
              // The comparison ignores case, so an entry already stored in a different case is not
              // added again.
              if ( !isInList ) modelProfile.imageQualities.Add( showNameAndValue );        
            }
          }
          // drive modes
          OptionProperty   propertyList2 = propertyDriveMode;
          if ( propertyList2.extraFlag )
          {
            foreach ( KeyValuePair< string, int> iqValue in propertyList2.DisplayValueCache ) 
            {
              string  showNameAndValue = string.Format( "{0},{1:x}", iqValue.Key.ToString(), iqValue.Value );
              bool    isInList = false;
              foreach (string iq in modelProfile.driveModes)
              { 
                // if the string exists cool, otherwise append it... 
                if ( string.Compare( showNameAndValue, iq, true ) == 0 ) isInList = true;
              }
              if ( !isInList ) modelProfile.driveModes.Add( showNameAndValue );        
            }
          }
          // Sorting keeps the saved lists in a stable order no matter in which order values were
          // met.
          modelProfile.imageQualities.Sort();
          modelProfile.driveModes.Sort();
          modelProfile.cfnValues.Sort();
        }
        // save to file
        File.Delete( cameraSpecificProfilePathName );
        // File.Delete does not throw when the file is absent, so the first save for a camera also
        // works; the file is then recreated from scratch.
        FileStream profileStream = File.Create( cameraSpecificProfilePathName );
        XmlSerializer serializer = new XmlSerializer( typeof( CameraProfile ), ProfileNamespace );
        serializer.Serialize( profileStream, modelProfile );
        profileStream.Close();
        saved = true;
      }
      catch( Exception exc )
      {
        // Errors are reported to the user instead of being thrown, and the method then returns
        // false.
        MessageBox.Show( string.Format( "Can't save camera profile err={0}", exc.Message ) );
      }
      return( saved );
    }

    /// <summary>
    /// Replaces modelProfile with the profile read from profilePath and returns true. Any
    /// exception, such as a missing file or invalid XML, is swallowed and gives false. Because the
    /// assignment only happens after Deserialize returns, a failed load leaves the current
    /// modelProfile unchanged.
    /// </summary>
    private bool LoadCameraProfile( string profilePath )
    {
      bool  loaded = false;
      try
      {
        FileStream  profileStream = File.OpenRead( profilePath );
        XmlSerializer serializer = new XmlSerializer( typeof( CameraProfile ), ProfileNamespace );
        modelProfile = (CameraProfile) serializer.Deserialize( profileStream );
        profileStream.Close();
        loaded = true;
      }
      catch( Exception )
      {
      }
      return( loaded );
    }

    /// <summary>
    /// Builds the model in a set order. It resolves the model, works out the two profile paths, and
    /// picks a profile by falling back from the per-camera file to the per-model file to built-in
    /// settings. It then normalises that profile, creates the property objects and caches the ones
    /// the program uses directly. Later steps depend on earlier ones: the property lists come from
    /// the final modelProfile, and the caches come from allProperties.
    /// </summary>
    public CameraModel( CameraController  h )
    {
      nint      cameraDevice = h.CameraDevice;
      string    cameraName = h.Name;
      ArrayList propertyList;
      bool      modelOrderInOrder = VerifyModelNameOrder();

      fullCameraName = cameraName;
      
      eosModel = FindCameraType( cameraName );
      modelName = Enum.GetName( typeof( EOSModel ), eosModel );
      
      // Folder part only at this point; the file name is appended once the folder has been
      // created.
      cameraSpecificProfilePathName = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\" + Assembly.GetEntryAssembly().GetName().Name + "\\EOSCameraProfiles\\";
      // verify camera profile folder exists
      if ( !Directory.Exists( cameraSpecificProfilePathName ) )
      {
        try
        {
          Directory.CreateDirectory( cameraSpecificProfilePathName );
        }
        catch( Exception exc )
        {
          MessageBox.Show( string.Format( "Can't create cameraProfile folder {0} err={1}", cameraSpecificProfilePathName, exc.Message ) );
        }
      }

      // File name is the model name, a hyphen and the serial number, e.g. model "EOS_7D" with
      // serial "123" gives "EOS_7D-123.xml".
      cameraSpecificProfilePathName = cameraSpecificProfilePathName + modelName + "-" +h.SerialNumber + ".xml";
      modelSpecificProfilePathName = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\" + Assembly.GetEntryAssembly().GetName().Name + "\\EOSCameraProfiles\\" + modelName + ".xml";
      modelProfile = new CameraProfile();
      // With auto-save off, files are ignored and built-in settings are used. With it on, the
      // per-camera file is tried first, then the per-model file, then built-in settings.
      if ( !CameraController.autoSaveEnabled )
        modelProfile.ApplyModelSettings( eosModel );
      else
      {
        if ( !LoadCameraProfile( cameraSpecificProfilePathName ) )
        {
          if ( !LoadCameraProfile( modelSpecificProfilePathName ) ) 
            modelProfile.ApplyModelSettings( eosModel );
        }
      }
      // A profile whose major or minor version differs from the current CameraProfile version is
      // replaced by the built-in settings for the model.
      if ( !(modelProfile.majorVersion == CameraProfile.MajorVersion && modelProfile.minorVersion == CameraProfile.MinorVersion ) )
      {
        modelProfile.ApplyModelSettings( eosModel );
      }
      // try to set some stuff that a user can't over... 
      modelProfile.ClampSleepSettings();
      // Built-in settings are applied again unless the profile sets overrideDefaultSpecs, so
      // loaded specs are only kept when that flag is on.
      if ( !modelProfile.overrideDefaultSpecs ) modelProfile.ApplyModelSettings( eosModel );

      // having read the profile in any case, now set up the cameras properties. 
      
      // use the standard supplied lists of properties in the selected models  
      controlProperties = new ArrayList();
      // Each category list is built the same way: one property object per spec, created with the
      // controller's manager and kept in spec order.
      propertyList = controlProperties;
      foreach ( PropertySpec ProperySpec in modelProfile.controlProperties ) propertyList.Add( ProperySpec.CreateProperty( h.manager ) );
      statusProperties = new ArrayList();
      propertyList = statusProperties;
      foreach ( PropertySpec ProperySpec in modelProfile.statusProperties ) propertyList.Add( ProperySpec.CreateProperty( h.manager ) );
      setupProperties = new ArrayList();
      propertyList = setupProperties;
      foreach ( PropertySpec ProperySpec in modelProfile.setupProperties ) propertyList.Add( ProperySpec.CreateProperty( h.manager ) );
      bodyProperties = new ArrayList();
      propertyList = bodyProperties;
      foreach ( PropertySpec ProperySpec in modelProfile.bodyProperties ) propertyList.Add( ProperySpec.CreateProperty( h.manager ) );
      otherProperties = new ArrayList();
      propertyList = otherProperties;
      foreach ( PropertySpec ProperySpec in modelProfile.otherProperties ) propertyList.Add( ProperySpec.CreateProperty( h.manager ) );

      // also build a list of all properties
      allProperties = new ArrayList();
      // Order here sets search order for the name-based helpers and the ID scan below, where a
      // later match replaces an earlier one.
      foreach ( CameraProperty p in controlProperties )  allProperties.Add( p );
      foreach ( CameraProperty p in setupProperties )    allProperties.Add( p );
      foreach ( CameraProperty p in statusProperties )   allProperties.Add( p );
      foreach ( CameraProperty p in bodyProperties )     allProperties.Add( p );
      foreach ( CameraProperty p in otherProperties )    allProperties.Add( p );

      // build a list of properties needed for final values
      initialProperties = new ArrayList();
      // Setup properties come first in this list, then control properties.
      foreach ( CameraProperty p in setupProperties )    initialProperties.Add( p );
      foreach ( CameraProperty p in controlProperties )  initialProperties.Add( p );
     
      // as part of building new lists we may have changed our opinion on whether or not to grab some info, so make that info up to date in
      // the save structure. 
      modelProfile.cfnImageProcessing = new ArrayList();
      // The comparison uses the exact type, so subclasses of FixedOptionProperty are not
      // collected.
      foreach ( CameraProperty p in statusProperties )  
        if ( p.GetType() == typeof( FixedOptionProperty ) ) modelProfile.cfnImageProcessing.Add( p );

      // Find some specific properties that we will need in the program so we don't have to do repeated finds on them later.  
      propertyColorTemp = null;
      propertyWhiteBalance = null;
      // Each matching property replaces the previous one, so if an ID occurs more than once, the
      // last one in allProperties order is cached. The casts expect the profile to give each ID
      // the listed property type.
      foreach ( CameraProperty prop in allProperties )
      {
        if      ( prop.ID == kEdsPropID_Tv ) propertyTv = (EnumProperty) prop;
        else if ( prop.ID == kEdsPropID_Av ) propertyAv = (EnumProperty) prop;
        else if ( prop.ID == kEdsPropID_ISOSpeed ) propertyISO = (EnumProperty) prop;
        else if ( prop.ID == kEdsPropID_ImageQuality ) propertyImageQuality = (OptionProperty) prop;
        else if ( prop.ID == kEdsPropID_Evf_Mode ) propertyEvfMode = (OptionProperty) prop;
        else if ( prop.ID == kEdsPropID_Evf_AFMode ) propertyEvfAFMode = (OptionProperty) prop;
        else if ( prop.ID == kEdsPropID_AvailableShots ) propertyAvailableShots = (OptionProperty) prop;
        else if ( prop.ID == kEdsPropID_DriveMode ) propertyDriveMode = (OptionProperty) prop;
        else if ( prop.ID == kEdsPropID_AEMode ) propertyAEMode = (OptionProperty) prop;
        else if ( prop.ID == kEdsPropID_ColorTemperature ) propertyColorTemp = (RangedSetting) prop;
        else if ( prop.ID == kEdsPropID_WhiteBalance ) propertyWhiteBalance = (EnumProperty) prop;
        else if ( ( prop.ID == kEdsPropID_ExposureCompensation )&&( prop.InParam == kEdsInParam_ExposureCompensation_OneStep ) ) 
          propertyExposureSteps = (FixedOptionProperty) prop;
      }  
      // For cameras whose profile type is 1, every property is marked as requiring locking.
      if ( CameraType == 1 ) foreach ( CameraProperty p in allProperties ) p.RequiresLocking = true;
      
      // save path must be obtained for later use
      propertySaveTo = FindPropertyInList( kEdsPropID_SaveTo, allProperties );
      // image quality must be specified for the kind of jpegs we want (just one for now it doesn't matter as we just want the option of raw)
      propertyImageQuality = FindPropertyInList( kEdsPropID_ImageQuality, allProperties ); 
      // The profile must supply both an image quality and a drive mode property, since both are
      // dereferenced here. Their extraFlag makes SaveCameraProfile merge their cached display
      // values.
      propertyImageQuality.extraFlag = modelProfile.gatherCameraInfo;
      propertyDriveMode.extraFlag = modelProfile.gatherCameraInfo;
      propertyFocusInfo = (Descriptors) FindPropertyInList( kEdsPropID_FocusInfo, allProperties );
    }

    /// <summary>
    /// Scans the whole list and returns the last property with the given ID, or null if none has
    /// it.
    /// </summary>
    public CameraProperty FindPropertyInList( uint ID, ArrayList propList )
    {
      CameraProperty p = null;
      foreach (CameraProperty q in propList) if ( q.ID == ID ) p = q;
      return( p );
    }

    // try to find somewhere the property in our model of the camera
    public CameraProperty FindProperty( uint ID )
    {
      // Searches control, status, setup, other and body lists in that order and stops at the first
      // list that has the ID.
      CameraProperty p = null;
      
      if ( p == null) p = FindPropertyInList( ID, controlProperties );
      if ( p == null) p = FindPropertyInList( ID, statusProperties );
      if ( p == null) p = FindPropertyInList( ID, setupProperties );
      if ( p == null) p = FindPropertyInList( ID, otherProperties );
      if ( p == null) p = FindPropertyInList( ID, bodyProperties );

      return( p );
    }

    public void SetByNameAndValue( CameraController h, string propName, string val )
    {
      CameraProperty  property = null;
      // Names are compared without regard to case, and the last match in allProperties wins; an
      // unknown name does nothing.
      foreach ( CameraProperty p in allProperties )
        if ( string.Compare( p.Name, propName, true ) == 0 ) property = p;

      if ( property != null )
      {
        // The new string value is stored on the property before WriteProperty sends it through the
        // controller.
        property.NewStrValue = val;
        h.shutterController.WriteProperty( h, property );
      }        
    }

    /// <summary>
    /// Reads the property and, while its string value differs from val, asks the user to set it on
    /// the camera and reads it again. The loop ends when the values match or the user presses
    /// Cancel. The match is case-sensitive, and propertyName is used only as the dialog caption.
    /// </summary>
    public void VerifyByNameAndValue( CameraController h, string propName, string val, string propertyName )
    {
      CameraProperty  property = null;
      foreach ( CameraProperty p in allProperties )
        if ( string.Compare( p.Name, propName, true ) == 0 ) property = p;

      if ( property != null )
      {
        DialogResult  result = DialogResult.OK;
        string warnString = string.Format( "Please set the camera {0} to {1}", propName, val);
      
        h.shutterController.ReadProperty( h, property );                     // refresh value
        // Without the refresh before the loop, a stale cached value could trigger a prompt even
        // though the camera is already set.
        while ( result == DialogResult.OK && property.StrValue != val )
        {
          result = MessageBox.Show( warnString, propertyName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
          h.shutterController.ReadProperty( h, property );                   // refresh value
        }
      }        
    }

    public void DropAnchor( CameraController h, string propName )
    {
      CameraProperty  property = null;
      foreach ( CameraProperty p in allProperties )
        if ( string.Compare( p.Name, propName, true ) == 0 ) property = p;
      if ( property != null )
      {
        // Only the in-memory property is reset; nothing is written to the camera here.
        property.Reset();
      }        
    }

    /// <summary>
    /// Same lookup as SetByNameAndValue, but val is read as an integer offset, e.g. "-2" or "3".
    /// </summary>
    public void SetByNameAndValueRelative( CameraController h, string propName, string val )
    {
      CameraProperty  property = null;
      foreach ( CameraProperty p in allProperties )
        if ( string.Compare( p.Name, propName, true ) == 0 ) property = p;

      if ( property != null )
      {
        // A value that is not an integer makes int.Parse throw FormatException, which this method
        // does not catch.
        int     relativeValue = int.Parse( val );
        property.GetOptionText( relativeValue );
        h.shutterController.WriteProperty( h, property );
      }        
    }

  } 
}
