using System;

namespace SYTARA
{
    /// <summary>
    /// Inside SYTARA this name wins over System.TypeCode, but a file that imports both System and
    /// SYTARA must qualify it, or the compiler reports an ambiguous reference. Values are
    /// explicit, so moving members never renumbers them.
    /// </summary>
    public enum TypeCode
    {
        /*
         * OEM Information! (Usage)
         * M10 -> PIE 5XX/6XX/SmartCam
         * M20 -> PIE 5XX/6XX/SmartCam HiRes
         * M30 -> PIE 5XX/6XX/SmartCam
         * M40 -> PIE 5XX/6XX/SmartCam
         * M50 -> PIE 5XX/6XX/SmartCam
         * M60 -> PIE 5XX/6XX/SmartCam
         * M70 -> PIE 5XX/6XX/SmartCam
         * M80 -> PIE 7XX 
         * C20 -> PIC 7XX/PIP? 
         * C30 -> PIC 7XX/PIP 
         * M90 -> SVGA / PIC 4x2 USB module
         */

        /* Video/Image frame grabber */
        OK_M10 = 1010,
        /// <summary>
        /// Shares 1010 with OK_M10, so the two names are the same value: a switch may list only one
        /// of them, and ToString or Enum.GetName on 1010 may return either name.
        /// </summary>
        OK_M10N = 1010,
        /// <summary>
        /// Within a family the last digit marks the variant, as 1010 here against 1013 for the
        /// monochrome type, so a new code must not reuse a number already taken.
        /// </summary>
        OK_M10M = 1013, /* MONOCHROME TYPE */
        OK_M10F = 1011, /* COMPABILIITY for PIS */
        OK_M10L = 1014, /* High Performance type with 8M memory */
        OK_M10H = 1012, /* High Performance type with 16M memory */
        OK_M20 = 1020,
        OK_M2KC = 1021, /* 2048 Resolution supported PIC */
        OK_M20H = 1022, /* High Performance type with 16M memory */
        OK_M30 = 1030,
        OK_M40 = 1040,
        OK_M50 = 1050,
        OK_M60 = 1060,
        OK_M70 = 1070,
        OK_M80 = 1080,
        OK_M80K = 1081, /* M80 R50 LVDS input */
        /// <summary>
        /// These variant codes sit in the 12xx range, apart from the 10xx base codes above, so a
        /// range test on 10xx does not catch them.
        /// </summary>
        OK_M10A = 1212,
        OK_M10B = 1213,
        OK_M10C = 1214,
        OK_M10D = 1215,
        OK_M10K = 1218,
        OK_M11K = 1217,
        OK_M20A = 1222,
        OK_M20B = 1223,
        OK_M20C = 1224,
        OK_M20D = 1225,
        OK_M20G = 1227,
        OK_M40A = 1240,
        OK_M40B = 1243,
        OK_M40C = 1244,
        OK_M40D = 1245,
        OK_M60A = 1260,
        OK_M60B = 1263,
        OK_M60C = 1264,
        OK_M60D = 1265,
        OK_M50A = 1250,
        OK_M50B = 1253,
        OK_M50K = 1258, /* M50 R2 LVDS input */
        OK_M51K = 1257, /* M51 LVDS in/out */
        OK_M30A = 1230,
        OK_M30B = 1233,
        OK_M30K = 1238, /* M30 R2 LVDS input */
        OK_M31K = 1237, /* M31 LVDS in/out */
        OK_M70A = 1270,
        OK_M70B = 1273,
        OK_C20 = 2020,
        OK_C20C = 2021,
        OK_C30 = 2030,
        OK_C32 = 2032,
        OK_C30S = 2031,
        OK_C40 = 2040,
        OK_C50 = 2050,
        OK_C70 = 2070,
        OK_C80 = 2080,
        OK_C80M = 2081, /* 4CH support C8X Frame Grabber */
        OK_M90 = 1090,

        /* For Color Module Only */
        OK_RGB10 = 3010,
        OK_RGB20 = 3020,
        OK_RGB30 = 3030,

        /* Image Capture Board */
        OK_MC01 = 4001,
        OK_MC03 = 4003,

        /* Video/Image frame grabber built with S972-ASIC */
        OK_MC10 = 4010,
        OK_MC16 = 4016,
        OK_MC20 = 4020,
        OK_MC30 = 4030,
        OK_MC32 = 4032,
        /// <summary>
        /// The C variants use 22xx while the base C codes above use 20xx, so grouping by the first
        /// two digits keeps the two sets apart.
        /// </summary>
        OK_C20A = 2220,
        OK_C23A = 2221,
        OK_C20B = 2223,
        OK_C21B = 2225,
        OK_C30A = 2230,
        OK_C31A = 2231,
        OK_C30B = 2233,
        OK_C40A = 2240,
        OK_C50A = 2250,
        OK_C60A = 2260,
        OK_C61A = 2261, /* 4CH support C6X Frame Grabber */
        OK_C60B = 2263,
        OK_C60C = 2264,
        OK_C80A = 2280, /* Color Frame Grabber PCI board */
        OK_C80K = 2288, /* based on PCI 4 slot size with R2 LVDS data input */
        OK_RGB10A = 3210,
        OK_RGB11A = 3211, /* For PIP-960 CompactGear for PIP */
        OK_RGB10B = 3213,
        OK_RGB20A = 3220,
        OK_RGB21A = 3221,
        OK_RGB20B = 3223,
        OK_RGB20C = 3225,
        OK_RGB30A = 3230,
        OK_RGB30B = 3233,
        OK_RGB30C = 3235,
        OK_RGB60A = 3260,
        OK_RGB60B = 3263,
        OK_RGB60C = 3265,
        OK_VGA40A = 3240,
        OK_VGA40B = 3243,

        /* For image capture */
        OK_MC10A = 4210,
        OK_MC12A = 4212,
        OK_MC16A = 4216,
        OK_MC20A = 4220,
        OK_MC20B = 4223,
        OK_MC40B = 4243,

        /* PCMCIA Camera card */
        OK_PC10A = 5210,
        OK_PC16A = 5216,
        OK_PC20A = 5221,
        /// <summary>
        /// Unlike its PC neighbours this code lies in the 51xx range, so it cannot be found by
        /// testing for 52xx.
        /// </summary>
        OK_PC20B = 5123,

        /* Pro-vision series */
        OK_PR10B = 5313,
        OK_PR20B = 5323,
        OK_PR30A = 5330,
        OK_PR170 = 5317,
        OK_PR30B = 5333,
        OK_PR30C = 5334,
        OK_PR40A = 5340,
        OK_PR43A = 5343,
        OK_PR50A = 5350,
        OK_PR60C = 5364,

        /// <summary>
        /// These members have no section comment; they form their own 54xx range, next to the
        /// Pro-vision codes above.
        /// </summary>
        OK_PM10A = 5410,
        OK_PM10B = 5413,
        OK_PM20A = 5420,
        OK_PM20B = 5423,
        OK_PM20D = 5426,
        OK_PM50G = 5457,
     
        /* USB Camera module */
        OK_USB10A = 5110,
        OK_USB20A = 5220,
        OK_USB21A = 5222,
        OK_USB20B = 5223,
        OK_USB30A = 5231,
        OK_USB30B = 5233,

        /* CPC board */
        OK_CPC16A = 5230,
        OK_CPC50B = 5253,
        OK_CPC50G = 5257,
        OK_CPC66C = 5266,
        /// <summary>
        /// Members of the CPC group take numbers from the 52xx, 53xx and 55xx ranges, so the group
        /// cannot be found from one range.
        /// </summary>
        OK_CPC60C = 5365,
        OK_CPC61C = 5361,
        OK_CPC62C = 5362,
        OK_CPC63C = 5363,
        OK_CPC61E = 5367,
        OK_CPC62E = 5368,
        OK_CPC12A = 5512,

        /* CPCI board */
        OK_CPC40C = 5540,
        OK_CPC41C = 5541,
        OK_CPC41D = 5544,
        OK_CPC40D = 5542,
        OK_CPC43C = 5543,

        /* CL series */
        OK_CL20A = 6120,
        OK_CL40A = 6140,
        OK_CL60A = 6160,
        OK_CL20B = 6123,
        OK_CL40B = 6143,
        OK_CL60B = 6163,
        OK_CL20C = 6125,
        OK_CL40C = 6145,

        /* LV frame grabber series */
        OK_LV20A = 6220,
        OK_LV21B = 6224,
        OK_LV40A = 6240,
        OK_LV50A = 6250,
        OK_LV60A = 6260,
        OK_LV20B = 6223,
        OK_LV40B = 6243,
        OK_LV60B = 6263,
        OK_LV20C = 6225,
        OK_LV40C = 6245,
        OK_LV20G = 6227,

        /* For Video Feed Back to screen object base green back ground */
        OK_LS100A = 7100,
        OK_LS100B = 7103,
        OK_LS120A = 7120,
        OK_LS120B = 7123,
        OK_LS200A = 7200,

        /* For WIN CE base */
        OK_FW10A = 8410,


        /* For Norpix Base */
        OK_FB10A = 8510,

        /* For VMetro Base */
        OK_GN10A = 8610,
        OK_GN20A = 8620,
        OK_GN40A = 8640,
        OK_GN40A_E = 8643,
        OK_GN40A_4E = 8644,

        /* For PC CAM9100 */
        OK_DSP100A = 9100,

        /* Universal E (UE) Module */
        OK_M10B_E = 1313,
        OK_M10K_E = 1318,
        OK_M20A_E = 1322,
        OK_M20B_E = 1323,
        OK_M30B_E = 1333,
        OK_M50B_E = 1353,
        OK_C20A_E = 2320,
        OK_C21B_E = 2325,
        OK_C30A_E = 2330,
        OK_C61A_E = 2361, /* 4CH supported C6X Frame grabber */
        OK_C60B_E = 2363,
        OK_RGB20A_E = 3320,
        OK_RGB20B_E = 3323,
        OK_RGB30A_E = 3330,
        OK_RGB30B_E = 3333,
        OK_RGB60A_E = 3360,
        OK_RGB60B_E = 3363,
        OK_RGB60C_E = 3365,
        OK_RGB61C_E = 3366,

        OK_RGB60C_X = 3565,
        OK_RGB61C_X = 3566,  /* CE Supported Module */

        OK_RGB61C_4E = 3466,

        OK_VGA40A_E = 3340,
        OK_VGA41A_E = 3341,
        OK_VGA40B_E = 3343,
        OK_VGA41B_E = 3344,
        OK_VGA51A_E = 3351,
        OK_VGA51A_E_P = 3352, /* VGA Proto Type Module */
        OK_VGA40B_4E = 3443,
        OK_VGA41A_4E = 3441,
        OK_VGA41A_4E_P = 3442,
        OK_VGA41B_4E = 3444,
        OK_VGA41C_4E = 3445,

        OK_VGA40A_X = 3540,
        OK_VGA41A_X = 3541,
        OK_VGA40B_X = 3543,
        OK_VGA41B_X = 3544,  /* CE Supported Module */

        OK_MC10A_E = 4310,
        OK_MC12A_E = 4312,
        OK_MC30A_E = 4330,
        OK_MC20B_E = 4323,
        OK_MC40B_E = 4343,

        OK_MC40A_4E = 4440,
        OK_MC40C_4E = 4445,
        OK_MC50A_4E = 4450,

        OK_MC01_P = 4002,  /* for customer sample */
        OK_MC30_P = 4031,
        OK_MC10A_P = 4211,  /* for customer sample */
        OK_MC16A_P = 4217,  /* for customer sample */
        OK_MC10A_E_P = 4311,
        OK_MC12A_E_P = 4313,
        OK_MC30A_E_P = 4331,

        OK_PC16A_P = 5217,
        OK_PC20A_P = 5224,

        OK_CPC12A_P = 5513, /* CPC12A Prototype */
        OK_CPC16A_P = 5516, /* CPC16A customer sample for I2BUS */

        OK_CL20A_E = 6320,
        OK_CL40A_E = 6340,
        OK_CL60A_E = 6360,
        OK_CL20B_E = 6323,
        OK_CL40B_E = 6343,
        OK_CL60B_E = 6363,
        OK_CL70C_4E = 6374,

        OK_LV20A_E = 6420,
        OK_LV40A_E = 6440,
        OK_LV60A_E = 6460,
        OK_LV20B_E = 6423, /* LV20B_8E */
        OK_LV40B_E = 6443, /* LV40B_8E */
        OK_LV50A_E = 6450,
        OK_LV60B_E = 6463, /* LV60B_8E */

        OK_SDI40A_E = 6540,
        OK_SDI40B_8E = 6543,
        OK_SDI40C_8E = 6545,

        OK_HDMI40A_4E = 6740,
        OK_HDMI40K_4E = 6751,
        OK_DP40K_4E = 6752,

        OK_HDMI10A_8E = 6710,
        OK_HDMI10C_8E = 6715,
        OK_HDMI20A_8E = 6720,
        OK_HDMI20C_8E = 6725,
        OK_HDMI40A_8E = 6741,
        OK_HDMI40C_8E = 6745,

        OK_DP10A_8E = 6712,
        OK_DP10C_8E = 6717,
        OK_DP20A_8E = 6722,
        OK_DP20C_8E = 6727,
        OK_DP40A_8E = 6742,
        OK_DP40C_8E = 6747,

        /* Industrial Board */
        OK_AM1530 = 201530,
        OK_AM1110 = 201110,
        OK_AM1111 = 201111,
        OK_AM1310 = 201310, /* Backward compatibility with 606A */
        OK_AM1410 = 201410, /* Backward compatibility with 846A */
        OK_AM1510 = 201510, /* Backward compatibility with 842A */
        OK_AM9010 = 209010, /* Backward compatibility with 948A */

        /* GM board */
        OK_GAM1610 = 601610,

        /* Under test */
        SUPERCCD_1680 = 201680,
        SUPERCCD_1681 = 201681,

        /* MCM - Multi Channel Monitoring */
        OK_AC1210 = 211210,
        OK_AC1310 = 211310, /* No path through */
        OK_AC168 = 210168,
        OK_AC168N = 210169,

        /* S-Video monitoring board */
        OK_SM1310 = 301310,
        OK_SM1566 = 301566,

        /* S-Video IP Camera */
        OK_SC1310 = 311310,
        OK_SC2010 = 312010,
        OK_SC3010 = 313010,

        OK_SM130 = 300130,

        /* GM Board Production */
        OK_GSM1410 = 701410,
        OK_GSC1410 = 711410,

        /* NetVision Camera */
        NS_DR16 = 700116,

        /* Supported by future hardware */
        OK_AM1340 = 201340,
        OK_AC1350 = 211350,

        OK_AM1160 = 201160,
        OK_AM1161 = 201161,
        OK_AM1360 = 201360,
        OK_AM1460 = 201460,
        OK_AM1560 = 201560,
        OK_AM1561 = 201561,
        OK_AM1565 = 201565,
        OK_AM1566 = 201566,
        OK_AM1666 = 201666,

        OK_AM2067 = 202067,
        OK_AC2067 = 212067,
        OK_AM2167 = 202167,
        OK_AC2167 = 212167,

        OK_AM5067 = 205067,
        OK_AC5067 = 215067,
        /// <summary>
        /// Shares 215067 with OK_AC5067, so a switch can hold only one of the two names, and
        /// converting the value back to text may give either name.
        /// </summary>
        OK_AC5167 = 215067, /* Backward compatibility */

        OK_GAM2967 = 602967,

        OK_SM1367 = 301367,
        OK_SC1367 = 311367,

        OK_SM5067 = 305067,
        OK_SC5067 = 315067,

        OK_AM1168 = 201168,
        OK_AC1168 = 211168,

        OK_AM1268 = 201268,
        OK_AC1268 = 211268,

        OK_AM2168 = 202168,
        OK_AC2168 = 212168,

        OK_AM2268 = 202268,
        OK_AC2268 = 212268,

        OK_AM2368 = 202368,
        OK_AC2368 = 212368,

        OK_AM2468 = 202468,
        OK_AC2468 = 212468,

        OK_AM2568 = 202568,
        OK_AC2568 = 212568,

        OK_AM2668 = 202668,
        OK_AC2668 = 212668,

        OK_AM4168 = 204168,
        OK_AC4168 = 214168,

        OK_AM4268 = 204268,
        OK_AC4268 = 214268,

        OK_AM4568 = 204568,
        OK_AC4568 = 214568,

        OK_AM4668 = 204668,
        OK_AC4668 = 214668,

        OK_AM8168 = 208168,
        OK_AC8168 = 218168,

        OK_AM8268 = 208268,
        OK_AC8268 = 218268,

        OK_GAM1568 = 601568,
        OK_GAC1568 = 611568,

        OK_GAM1668 = 601668,
        OK_GAC1668 = 611668,

        OK_GAM1768 = 601768,
        OK_GAC1768 = 611768,

        OK_GAM1868 = 601868,
        OK_GAC1868 = 611868,

        OK_GAM2568 = 602568,
        OK_GAC2568 = 612568,

        OK_GAM2668 = 602668,
        OK_GAC2668 = 612668,

        /* Future Hardware */
        OK_AM1751 = 201751,
        OK_AC1260 = 211260,
        OK_AC1360 = 211360,
        OK_AC1361 = 211361,

        /* M1 Product family */
        OK_LM1060 = 101060,
        OK_LM2060 = 102060,
        OK_LC2060 = 112060,
        OK_LC4060 = 114060,
        OK_LM4060 = 104060,

        /* iSPACE */
        OK_IC1200 = 181200,
        OK_IC1500 = 181500,
        OK_IM1161 = 171161,
        OK_IM1160 = 171160,
        OK_IM2366 = 172366,

        /* GE series */
        OK_GE130 = 10130,
        OK_GE400 = 10400,

        /* Display */
        OK_DX160 = 21160,
        OK_DX260 = 21260,

        /* Media Storage */
        OK_ES102 = 42102,

        /* HDMI Display Kit for TMS320DM8168 EVM Hardware */
        OK_HD120 = 41120

    }

    /// <summary>
    /// Values are explicit and run from 0 to 19 without gaps. VIDEO_RESETALL, at 0, is also what
    /// default(VideoParam) gives.
    /// </summary>
    public enum VideoParam
    {
        VIDEO_RESETALL = 0,
        VIDEO_SOURCECHAN = 1,
        VIDEO_BRIGHTNESS = 2,
        VIDEO_CONTRAST = 3,
        VIDEO_COLORHUE = 4,
        VIDEO_SATURATION = 5,
        VIDEO_RGBFORMAT = 6,
        VIDEO_TVSTANDARD = 7,
        VIDEO_SIGNALTYPE = 8,
        VIDEO_RECTSHIFT = 9,
        VIDEO_SYNCSIGCHAN = 10,
        VIDEO_AUXMONCHANN = 11,
        VIDEO_AVAILRECTSIZE = 12,
        VIDEO_FREQSEG = 13,
        VIDEO_LINEPERIOD = 14,
        VIDEO_FRAMELINES = 15,
        VIDEO_MISCCONTROL = 16,
        VIDEO_ENABLEGRAPHS = 17,
        VIDEO_GAINADJUST = 18,
        VIDEO_RECTSHIFTEX = 19

    }
}
