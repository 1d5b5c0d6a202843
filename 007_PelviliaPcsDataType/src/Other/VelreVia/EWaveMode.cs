namespace Pelvilia.Pcs.UI.VelreVia
{
    /// <summary>
    /// 波形模式：bits per pixel and dot sizes of the waveforms the voltage panel edits. It stands in
    /// the namespace of the VelreVia screens, which use it without a using line.
    /// </summary>
    public enum EWaveMode
    {
        /// <summary>
        /// 2位，2种墨点
        /// </summary>
        Bit_2_DotCount_2,
    }
}
