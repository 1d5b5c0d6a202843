using System;
using System.Collections.Generic;
using System.IO;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.UI.VelreVia;
using Xunit;

namespace Pelvilia.Tests.VelreVia
{
    /// <summary>
    /// The waveform editor as the assist tools open it, over the native stand-ins: the table is
    /// sent and read with the calls of its Write and Read buttons, the head exported and imported
    /// with those of its Export and Import buttons.
    /// </summary>
    public class WaveDataEditorTests
    {
        [Fact]
        public void AWaveTableExportedAndImportedAgainIsTheSameTable()
        {
            string file = Path.Combine(Path.GetTempPath(), "wave_" + Guid.NewGuid().ToString("N") + ".wat");
            using (var form = new WaveDataForm())
            {
                WaveDataEditTableControl table = form.WaveDataControl.ContainerControl_WaveData.WaveDataEditTableControl;
                var waves = new List<SWaveData>
                {
                    new SWaveData { startVoltage = 0f, endVoltage = 20f, time_us = 1.5f },
                    new SWaveData { startVoltage = 20f, endVoltage = 20f, time_us = 3f },
                    new SWaveData { startVoltage = 20f, endVoltage = 0f, time_us = 1.25f },
                };
                table.WaveData_List = waves;
                try
                {
                    Assert.True(VelreViaDLL.WriteWave_OneUnit(table.WaveData_List.ToArray(), 0, 0));
                    Assert.True(VelreViaDLL.WaveAndMnData_Export(0, file, 3000U, IntPtr.Zero));

                    var other = new[] { new SWaveData { startVoltage = 5f, endVoltage = 5f, time_us = 9f } };
                    Assert.True(VelreViaDLL.WriteWave_OneUnit(other, 0, 0));
                    Assert.True(VelreViaDLL.WaveAndMnData_Import(0, file));

                    table.WaveData_List = new List<SWaveData>(VelreViaDLL.ReadWave_OneUnit(0, 0, 6000, IntPtr.Zero));
                    Assert.Equal(waves, table.WaveData_List);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }
    }
}
