/*
 * Lists 52 tool kinds with implicit values, from None 0 to CircleAOI 51. Because None comes first,
 * it is the default for unset fields.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public enum ToolType
    {
        /// <summary>
        /// Members take values in declaration order, so inserting one before CircleAOI shifts every
        /// later number. A value stored as an integer would then name a different tool.
        /// </summary>
        None, 
        SDK_Halcon,
        Match,
        FindLine,
        FindCircle,
        FindElipse,
        CreateROI,
        QRCode,
        LLIntersect,
        CreateLine,
        SaveImage,
        ShowImage,
        RatioCalib,
        SelfCalibration,
        HalconEn,
        Delytime,
        VBscript,
        MeasureLine,
        CreatePiont,
        CreatePtoPiont,
        Cscript,
        DataShow,
        ImagePreprocessing,
        MeasureCalib,
        CalibTool,
        OutputVar,
        Savedata,
        OneDimensionalcalib,
        Distancepl,
        EthernetReceive,
        Ethernetsend,
        EyeHandCalib,
        BlobAnalyse,
        ApplyTrans,
        DataCheck,
        IfElse,
        File,
        DataIn,
        DataOut,
        OneDimension,
        Intensity,
        RegionOperat,
        FitCircle,
        Cycle,
        AffineImage,
        VectorAffrine,
        ResultOut,
        ImageAnd,
        ImageOpera,
        ShowStr,
        Posecorrect,
        CircleAOI

    }
}
