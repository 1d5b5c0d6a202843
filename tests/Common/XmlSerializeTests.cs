/*
 * Round-trips a plain sample class through the custom XML serializer. Serialize writes a file,
 * Deserialize reads it back given the target type, and the file is deleted right after. The sample
 * covers scalars, a string, an array, a list, a Color, a dictionary, and a field marked
 * DisableCustomXmlSerialize that must come back at its default of 0. A second test checks that an
 * empty array and an empty dictionary come back as empty objects, since Assert.Empty fails on
 * null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Pelvilia.Common.CustomXmlSerialize;
using Xunit;

namespace Pelvilia.Tests.Common
{
    public class XmlSerializeSample
    {
        public int Count;
        public string Name;
        public double[] Values;
        public List<string> Items;
        public Color Color;
        public Dictionary<string, int> Map;
        /// <summary>
        /// Marked to be skipped: the test sets it to 9 and expects 0 after reading back.
        /// </summary>
        [DisableCustomXmlSerialize]
        public int NotStored;
    }

    public class XmlSerializeTests
    {
        [Fact]
        public void WritesAnObjectToAFileAndReadsItBack()
        {
            var path = Path.Combine(Path.GetTempPath(), "xmlserialize_" + System.Guid.NewGuid() + ".xml");
            var sample = new XmlSerializeSample
            {
                Count = 7, Name = "head", Values = new[] { 1.5, -2.0 }, Items = new List<string> { "a", "b" },
                Color = Color.FromArgb(255, 10, 20, 30), Map = new Dictionary<string, int> { { "x", 1 } }, NotStored = 9
            };

            CustomXmlSerializeProcessor.Serialize(sample, path);
            var back = (XmlSerializeSample)CustomXmlSerializeProcessor.Deserialize(path, typeof(XmlSerializeSample));
            // The file is deleted before the asserts, so a failing assert leaves nothing behind.
            File.Delete(path);

            Assert.Equal(7, back.Count);
            Assert.Equal("head", back.Name);
            Assert.Equal(new[] { 1.5, -2.0 }, back.Values);
            Assert.Equal(new List<string> { "a", "b" }, back.Items);
            // Colours are compared by ARGB value, because Color equality also looks at how the
            // colour was made, not only its channels.
            Assert.Equal(sample.Color.ToArgb(), back.Color.ToArgb());
            Assert.Equal(1, back.Map["x"]);
            Assert.Equal(0, back.NotStored);
        }

        [Fact]
        public void AnEmptyArrayAndDictionaryAreReadBackEmpty()
        {
            var path = Path.Combine(Path.GetTempPath(), "xmlserialize_" + System.Guid.NewGuid() + ".xml");
            // Fields not set here keep their defaults on the way in; only Values and Map are
            // checked on the way out.
            CustomXmlSerializeProcessor.Serialize(new XmlSerializeSample { Values = new double[0], Map = new Dictionary<string, int>() }, path);
            var back = (XmlSerializeSample)CustomXmlSerializeProcessor.Deserialize(path, typeof(XmlSerializeSample));
            File.Delete(path);

            Assert.Empty(back.Values);
            Assert.Empty(back.Map);
        }
    }
}
