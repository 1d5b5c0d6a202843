/*
 * Types shared with the native libraries: two Cdecl callback signatures, enums whose ordinal
 * values cross the boundary as integers, and byte-packed structs that mirror native layouts.
 * Unless a member is given an explicit number, an enum counts up from 0 in declaration order.
 * Inserting, removing or reordering members therefore changes the number the native side sees for
 * every member after them. Pack = 1 removes all padding, so a struct's size is the plain sum of
 * its fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Native code calls this with a message id and a buffer it owns. Unlike the imports in
    /// Command_CommonDLL, the bool return has no MarshalAs, so it crosses as a four-byte BOOL. The
    /// delegate handed to native code must stay referenced from managed code for as long as native
    /// code may call it, or the garbage collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool CM_Callback(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen);
    /// <summary>
    /// dataType is marshalled as a four-byte int holding its ELCDDataType ordinal. dataBufferLen is
    /// a signed int here, while CM_Callback uses uint for its length.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool Callback_LCDRelativeDataChanged(IntPtr customParam, [MarshalAs(UnmanagedType.I4)] ELCDDataType dataType, IntPtr dataBuffer, int dataBufferLen);
    /// <summary>
    /// There is no None member: DP_REPORT_HEAD_TEMP_CHANGE is 0 and DP_REPORT_RIP_ONLINE_ABORT is
    /// 32.
    /// </summary>
    public enum DPMessageId
    {
        DP_REPORT_HEAD_TEMP_CHANGE,
        DP_REPORT_DOWNLOAD_WAVEFORM_PROGRESS,
        DP_REPORT_DOWNLOAD_WAVEFORM_START,
        DP_REPORT_DOWNLOAD_WAVEFORM_FINISH,
        DP_REPORT_DOWNLOAD_WAVEFORM_FAILED,
        DP_REPORT_PRINTING_PROGRESS,
        DP_REPORT_PRINTER_STATUS,
        DP_REPORT_PLATEN_TEMPERATURE_CHANGE,
        DP_REPORT_SUBTANK_TEMPERATURE_CHANGE,
        DP_REPORT_NEGATIVE_PRESSURE_CHANGE,
        DP_REPORT_VACUUM_STATUS,
        DP_REPORT_ERROR,
        DP_REPORT_PRINTER_ERROR,
        DP_REPORT_DOWNLOAD_MOTIONCURVE_START,
        DP_REPORT_DOWNLOAD_MOTIONCURVE_FINISH,
        DP_REPORT_DOWNLOAD_MOTIONCURVE_FAILED,
        DP_REPORT_PRINT_START,
        DP_REPORT_PRINT_FAILED,
        DP_REPORT_PRINT_PROGRESS,
        DP_REPORT_PRINT_FINISH,
        DP_REPORT_ABORT,
        DP_REPORT_PAUSE_RESUME,
        DP_REPORT_MOVING_X_COMPLETE,
        DP_REPORT_MOVING_Y_COMPLETE,
        DP_REPORT_MOVING_Z_COMPLETE,
        DP_REPORT_WHOLE_PRINT_PROCEDURE_FINISH,
        DP_REPORT_MAIN_TANK_INK_STATUS,
        DP_REPORT_SUB_TANK_INK_STATUS,
        DP_REPORT_SUB_TANK_SUPPLY_INK_STATUS,
        DP_REPORT_RIP_ONLINE_START,
        DP_REPORT_RIP_ONLINE_PAUSE,
        DP_REPORT_RIP_ONLINE_RESUME,
        DP_REPORT_RIP_ONLINE_ABORT,
    }
    public enum EAppErrorInfoType
    {
        None,
        Communicate,
        PcSleep,
        PcHibernate,
        DisachMaxHbNo,
        RotateSequence,
    }
    public enum EAutoCleanType
    {
        None,
        Spit,
        Clean
    }
    public enum EAxisPosition
    {
        None,
        Origin,
        End,
        Space,
        Space_Without_Backward,
        PrintStartPosition_X,
        PrintStartPosition_Y
    }
    /// <summary>
    /// There is no None member, so the default value 0 is Main.
    /// </summary>
    public enum EBoardType
    {
        Main,
        Motion,
        Head
    }
    public enum ECaliHorizonSubType
    {
        None,
        Left2Right,
        Right2Left,
        Bidirection,
        Pattern,
    }
    
    /// <summary>
    /// Ordinals follow declaration order, not the number in the name: _100 is 5, then _20 is 6, _40
    /// is 7, _60 is 8 and _80 is 9.
    /// </summary>
    public enum EColorBarDensity
    {
        _None,
        _12,
        _25,
        _50,
        _75,
        _100,
        _20,
        _40,
        _60,
        _80,
    }
    public enum EColorBarShowMode
    {
        None,
        Left,
        Right,
        Both,
        OnlyVarnish,
        OnlyWhiteInk,
        WhiteInk_Varnish,
    }

    /// <summary>
    /// None is 0, Y is 1, M is 2, C is 3 and K is 4; Sp1 is 22 and Sp9 is 30.
    /// </summary>
    public enum EColorCode
    {
        None,
        Y,
        M,
        C,
        K,
        R,
        G,
        B,
        W,
        V,
        Wp,
        Or,
        Gr,
        Ly,
        Lm,
        Lc,
        Lk,
        Lly,
        Llm,
        Llc,
        Llk,
        Wx,
        Sp1,
        Sp2,
        Sp3,
        Sp4,
        Sp5,
        Sp6,
        Sp7,
        Sp8,
        Sp9
    }
    public enum ECrossFlagShowMode
    {
        None,
        Left,
        Right,
        Both,
        DrawCross,
        DrawFourCross,
        ThreeCross,
    }
    public enum ECustomColorOperation
    {
        None,
        FF,
        Or,
        And,
        Not
    }
    public enum ECustomThreadId
    {
        None,
        RipDataReader,
        YShift,
        PassLayout,
        YPass,
        HeadSpliter,
        UnitSpliter,
        XPass,
        UnitData2BoardData,
        CM_BackgroundProcessThread,
        CM_MessageProcessThread,
        CM_RecvThread,
        CM_SendThread,
    }
    public enum EDPMsgId
    {
        None,
        Print_Start,
        Print_Start_Online,
        Print_Abort_Online,
        Print_Pause_Online,
        Print_Resume_Online
    }
    /// <summary>
    /// _03_01 takes ordinal 4, so from _04 (5) onward each member's number is one above the number
    /// in its name.
    /// </summary>
    public enum EDataMapStyle
    {
        _None,
        _01,
        _02,
        _03,
        _03_01,
        _04,
        _05,
        _06,
        _07,
        _08
    }
    public enum EDataPushStyle
    {
        EDataPushStyle_None,
        EDataPushStyle_ByUnit,
        EDataPushStyle_ByPixelBits
    }
    public enum EDirectionGeneralType
    {
        None,
        Positive,
        Negative
    }
    /// <summary>
    /// _1_Small through _11 match their ordinals; _Extend_9 is 12 and _Extend_10 is 13.
    /// </summary>
    public enum EDotSizeMode
    {
        _None,
        _1_Small,
        _2_Middle,
        _3_Big,
        _4,
        _5,
        _6,
        _7,
        _8,
        _9,
        _10,
        _11,
        _Extend_9,
        _Extend_10
    }
    public enum EDropMode
    {
        None,
        Small,
        Middle,
        Big
    }
    public enum EErrorInfoType
    {
        None,
        Board,
        App
    }
    public enum EFeatherMode
    {
        None,
        Nozzle
    }
    public enum EFeatherNozzleType
    {
        None,
        Smooth_2,
        Smooth_3,
        Ripple,
        Sawtooth
    }
    public enum EFirstBitStyle
    {
        None,
        High,
        Low
    }
    public enum EGeneralProgressId
    {
        None,
        Start,
        End,
        Progress,
        Sub_Start,
        Sub_End,
        Sub_Progress
    }
    public enum EJobSource
    {
        None,
        ManualAdd,
        HotFolder
    }
    
    /// <summary>
    /// Crosses as a four-byte int through Callback_LCDRelativeDataChanged, so the member order is
    /// part of that callback's contract; MoveLeft_Start is 1.
    /// </summary>
    public enum ELCDDataType
    {
        None,
        MoveLeft_Start,
        MoveLeft_Stop,
        MoveLeft_Distance,
        MoveRight_Start,
        MoveRight_Stop,
        MoveRight_Distance,
        MoveUp_Start,
        MoveUp_Stop,
        MoveDown_Start,
        MoveDown_Stop,
        Move_Z_Up_Start,
        Move_Z_Up_Stop,
        Move_Z_Down_Start,
        Move_Z_Down_Stop,
        GotoOrigin_X,
        SetAsOrigin_X,
        CaliStep_Increase,
        CaliStep_Decrease,
        CaliBidir_Increase,
        CaliBidir_Decrease,
        Printing_Pause,     
        Printing_Resume,    
        Printing_Cancel,
        AutoMediaPosition,   
        ColorBar,
        CleanOption,         
        PrintSpeed,
        Pattern_CheckNozzle,
        Pattern_M_SurfaceParallel,
        Pattern_M_HeadVertical,
        Pattern_M_HeadAlignmentH,
        Pattern_M_HeadAlignmentV,
        Pattern_Step_Prepare,
        Pattern_Step_Basic,
        Pattern_Horizon_Left2Right,
        Pattern_Horizon_Right2Left,
        Pattern_Horizon_Bidirection,
        HeadProtect,
        HeadUnprotect,
        SimulatePrint_Start,
        SimulatePrint_Stop,
        CleanConfig_AdjustHeadHeight,
        Pattern_Horizon_Bidirection_ShortLine,
        Pattern_Calibration_Longitudinal,
        Pattern_CheckNozzle_FillDot,
        Pattern_CheckNozzle_Normal,
        Pattern_CheckNozzle_ExceptionInject,
        Pattern_ExceptionInjection_Normal,
        Pattern_ExceptionInjection_Serious,
        Menu_CheckNozzle,
    }
    /// <summary>
    /// The first four members have the same numbers as in LanguageId_HeadMemory, from None at 0
    /// through Chinese_Traditional at 3. Japanese, at 4, has no counterpart there.
    /// </summary>
    public enum ELanguageType
    {
        None,
        English,
        Chinese_Simplified,
        Chinese_Traditional,
        Japanese,
    }
    public enum ELcdMode
    {
        None,
        Normal_2,
        Normal_4
    }
    /// <summary>
    /// There is no None member, so Inch is 0 and the default value.
    /// </summary>
    public enum ELengthUnit
    {
        Inch,
        Feet,
        Millimeter,
        Centimeter,
        Meter,
        Dot,
        Pixel,
    }
    public enum ELocationType_M5
    {
        None,
        Inside,
        Outside
    }
    public enum ELocationType_X
    {
        None,
        Left,
        Right
    }
    public enum ELocationType_Y
    {
        None,
        Back,
        Front
    }
    public enum ELocationType_Z
    {
        None,
        Up,
        Down
    }
    /// <summary>
    /// Mac_1 through Mac_9 equal their digits, 1 through 9, and None is 0.
    /// </summary>
    public enum EMacAddress
    {
        None,
        Mac_1,
        Mac_2,
        Mac_3,
        Mac_4,
        Mac_5,
        Mac_6,
        Mac_7,
        Mac_8,
        Mac_9,
    }
    /// <summary>
    /// Delivered as messageId in CM_Callback, so each member's ordinal is the number that crosses.
    /// </summary>
    public enum EMessageIdType
    {
        None,
        PrinterStatus,
        UpdateFirmware,
        WriteFlash64KProgress,
        AvailableTimeUsedUp,
        MediaStartPos,
        Printing_Pause,
        Printing_Cancel,
        TotalBandCount,
        AllBandCompleted,
        PrintPercent_Changed,
        Print_Start,
        Print_End,
        Print_ColorGroup_Start,
        Print_ColorGroup_End,
        InvalidValue_AccelerateDistance,
        InvalidValue_Origin_JobWidth,
        InvalidValue_ColorCount,
        InvalidValue_BitsPerPixel,
        InvalidValue_Resolution_X,
        InvalidValue_Resolution_Y,
        Error_RestartPrinter,
        GeneralProgress,
        ThreadStatus,
        PrintStartSignal,
        MediaExistSignal,
        FindMediaProcedure,
        MediaWidth_Changed,
        YLimitSensorTriggered,
        InkExistSignal,
        EmergencySignal,

        /// <summary>
        /// The blank line above does not restart counting: EmergencySignal is 30, and this member
        /// is 31.
        /// </summary>
        GenerateRipPreviewCompleted,
        UpdateMainFormTitle,
        OpenBoard,
        CheckGearRatio,
        StepCorrectDetailNozzle_Changed,
        BiDirCali_Left2Right_Changed,
        AddPage_Printing_2_PrintNext,
        BidirectCali_Close,
        BidirectCali_Open,
        ReInitPrintPercentProgress,
        SelectFirmware,
        InvalidValue_Carriage_Repeat,
        InvalidValue_LeftCut,
        InvalidValue_Speed,
        InvalidValue_Temperature,
        TransportingToBeginPos,
    }
    /// <summary>
    /// X is 1 here and in EMotorParamType, but from Y on the two differ: Y is 2 here and 4 there,
    /// and M6 is 6 here and 8 there. A cast between the two keeps only None and X on the same axis.
    /// </summary>
    public enum EMotorIdType
    {
        None,
        X,
        Y,
        Z,
        M4,
        M5,
        M6
    }

    public enum EMotorParamType
    {
        None,
        X,
        X_PrintReturn,
        X_Clean,
        Y,
        Z,
        M4,
        M5,
        M6
    }

    public enum EOverPrintMode
    {
        None,
        Pass,
        Image
    }
    public enum EPC2BoardCommandType
    {
        None,
        PrintStart,
        SetMotorParam,
        MotorStart
    }
    public enum EPWCConfigCleanType
    {
        None,
        Manual,
        Auto
    }
    public enum EPWCOperationType
    {
        None,
        Wait,
        Spit,
        Spit_Simple,
        AbsorbInkOfHead,
        AbsorbInkOfTray,
        WipeInk,
        PurgeInk,
        M5_GoHome,
        M5_Move,
        X_GoHome,
        X_Move,
        Y_GoHome,
        Y_Move,
        Z_GoHome,
        Z_Move,
        MotorContinueMove,
        DeviceDrive
    }
    public enum EPrintSpeedMode
    {
        None,
        Low,
        Middle,
        High
    }
    public enum EPrintType
    {
        None,
        Job_Scanning,
        Job_OnePass_Engine,
        Pattern_Test,
        Pattern_CheckNozzle,
        Pattern_SurfaceParallel,
        Pattern_HeadVertical,
        Pattern_Step_Prepare,
        Pattern_Step_Basic,
        Pattern_Step_Normal,
        Pattern_Horizontal,
        Pattern_Bidirection,
        Pattern_Test_HorizontalLadder,
        Pattern_ColorAlignment,
        Pattern_HeadAlignmentH,
        Pattern_HeadAlignmentV,
        Pattern_NozzleAbandon,
        Pattern_LineLocation,
        Pattern_Calibration_Longitudinal,
        Pattern_CheckNozzle_Exception,
        Pattern_CheckNozzle_FillDot,
        Pattern_ExceptionInjection_Normal,
        Pattern_ExceptionInjection_Serious,
    }
    /// <summary>
    /// There is no None member: Offline is 0, the default of an unset field, and Ready is 3.
    /// </summary>
    public enum EPrinterStatus
    {
        Offline,
        Initializing,
        NoneHeadBoard,
        Ready,
        Error,
        Moving,
        Moving_X,
        Moving_Y,
        Moving_Z,
        Printing,
        Printing_Pause,
        Printing_Cancel,
        Measure_PlatformWidth,
        Measure_Media,
        Measure_Height,
        Clean,
        UpdateFirmware,
        HeadProtect,
        Simulate_Print,
        Completion,
        ExtInput,
        HeadBoard_Moving,
        Null,
        Print_BeforePrint_Wait,
    }
    /// <summary>
    /// _1 through _4 equal their digits, and _Multiple is 5.
    /// </summary>
    public enum EPrinterSupportBits
    {
        _None,
        _1,
        _2,
        _3,
        _4,
        _Multiple
    }

    public enum EScanDirection_M5
    {
        None,
        Inside2Outside,
        Outside2Inside
    }
    public enum EScanDirection_X
    {
        None,
        Left2Right,
        Right2Left
    }
    public enum EScanDirection_Y
    {
        None,
        Back2Front,
        Front2Back
    }
    public enum EScanDirection_Z
    {
        None,
        Up2Down,
        Down2Up
    }
    public enum EScanMode_X
    {
        None,
        Left2Right,
        Right2Left,
        Bidirection,
        Half,
        NormalMode,
        Special,
    }
    public enum ESensorPositionType
    {
        ESensorPositionType_None,
        ESensorPositionType_Origin,
        ESensorPositionType_Limit
    }
    public enum ESensorTriggerType
    {
        None,
        High,
        Low,
        Both,
        Level,
    }
    public enum ESoftwareMacMode
    {
        None,
        Any,
        Fixed
    }
    public enum EStringId
    {
        EStringId_None,
        EStringId_CompanyName_Valleno,
        EStringId_Deep,
        EStringId_Fast,
        EStringId_H1,
        EStringId_H2,
        EStringId_H3,
        EStringId_H4,
        EStringId_Middle,
        EStringId_Normal,
        EStringId_Slow,
        EStringId_LastRecord
    }
    public enum EUnitDirection
    {
        None,
        Front2Back,
        Back2Front
    }
    public enum EUpdateFWMsgIdType
    {
        None,
        Start,
        Abort,
        Success,
        Failure,
        Progress,
        FileNotExist,
        PreviousStillAlive,
        ApplyMemoryFailure,
        ReadFileFailure,
        FirmwareMismatch,
        CommunicateFailure
    }
    /// <summary>
    /// Every member has an explicit number, so the order in the source does not affect values. The
    /// numbers run from UserId_00000_Min at 0 to UserId_Max at 65535.
    /// </summary>
    public enum EUserId
    {
        UserId_00000_Min = 0,

        UserId_10001_LORRATEC = 10001,
        UserId_10002_BelsaNo = 10002,
        UserId_10003_Jalrorex = 10003,
        UserId_10004_BraveTor = 10004,
        UserId_10005_GallaRo = 10005,
        UserId_10006_RennoZo = 10006,
        UserId_10007_TelmeNo = 10007,
        UserId_10008_SybeNo = 10008,
        UserId_10009_ZendeLix = 10009,
        UserId_10010_Valleno = 10010,
        UserId_10011_Pelvidex = 10011,
        UserId_10012_BelleRo = 10012,

        UserId_20012_BelleRo_OEM = 20012,
        UserId_30012_BelleRo_OEM = 30012,

        UserId_10013_RenriNia = 10013,
        UserId_10014_GalviVik = 10014,
        UserId_10015_TelroRo = 10015,

        UserId_Max = 65535,
    }
    public enum EUvLampMode
    {
        None,
        Front,
        Back,
        Both,
        Left,
        Right,
        Left_Left,
        NoLamp,
    }
    /// <summary>
    /// Each member's number matches its name, from _01 at 1 to _14 at 14.
    /// </summary>
    public enum EWaveformMode
    {
        _None,
        _01,
        _02,
        _03,
        _04,
        _05,
        _06,
        _07,
        _08,
        _09,
        _10,
        _11,
        _12,
        _13,
        _14
    }
    /// <summary>
    /// The underlying type is two bytes, so a value takes two bytes in a struct or buffer.
    /// </summary>
    public enum LanguageId_HeadMemory : ushort
    {
        None,
        English,
        Chinese_Simplified,
        Chinese_Traditional
    }
    /// <summary>
    /// Ordinals 0 to 5 in declaration order; PrintDataGenerateMode_Random is 5.
    /// </summary>
    public enum PrintDataGenerateMode
    {
        PrintDataGenerateMode_0_0_0_0_To_0_0_0_0,
        PrintDataGenerateMode_0_1_2_3_To_4_5_6_7,
        PrintDataGenerateMode_3_2_1_0_To_7_6_5_4,
        PrintDataGenerateMode_0_0_0_0_To_1_0_0_0,
        PrintDataGenerateMode_0_0_0_0_To_0_0_0_1,
        PrintDataGenerateMode_Random
    }
    /// <summary>
    /// Four ints, 16 bytes in all with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SActualHeadLayoutInfo_Unit
    {
        public int groupIndex;
        public int headIndex;
        public int unitIndex;
        public int unitId;
    }
    /// <summary>
    /// 9 bytes: the one-byte enable at offset 0, tryConnectTimes at 1 and userId at 5, with no
    /// padding between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAuthorizationConfig
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool enable;
        [MarshalAs(UnmanagedType.I4)]
        public int tryConnectTimes;

        [MarshalAs(UnmanagedType.I4)]
        public int userId;
    }
    /// <summary>
    /// enable is at offset 0, autoCleanType at 1 as a four-byte int, clean_SubItemIndex at 5, and
    /// pwcSpitParam starts at 9 and follows its own definition.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAutoCleanParam_BeforePrint
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool enable;
        [MarshalAs(UnmanagedType.I4)]
        public EAutoCleanType autoCleanType;
        [MarshalAs(UnmanagedType.I4)]
        public int clean_SubItemIndex;
        public SPWCSpitParam pwcSpitParam;
    }
    /// <summary>
    /// Same first four fields and offsets as SAutoCleanParam_BeforePrint, with passInterval added
    /// after pwcSpitParam.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAutoCleanParam_WhenPrint
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool enable;
        [MarshalAs(UnmanagedType.I4)]
        public EAutoCleanType autoCleanType;
        [MarshalAs(UnmanagedType.I4)]
        public int clean_SubItemIndex;
        public SPWCSpitParam pwcSpitParam;
        [MarshalAs(UnmanagedType.I4)]
        public int passInterval;
    }
    /// <summary>
    /// 12 bytes: the trigger type as a four-byte int at offset 0, then the two widths at offsets 4
    /// and 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAutoMediaPositionParam
    {
        [MarshalAs(UnmanagedType.I4)]
        public ESensorTriggerType sensorSignalType;
        public int mediaWidth_pixel;
        public int mediaWidth_pixel_Minimum;
    }
}
