/*
 * Holds the element and attribute names shared by writers and readers. Each value is written into
 * saved XML and looked up again when reading, so changing one makes it stop matching files written
 * before the change.
 */
using System;
using System.Collections.Generic;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class ConstTagString
    {
        public const string CustomSerializeNode = "CustomSerializeNode";
        public const string Type = "Type";
        public const string Name = "Name";
        public const string IsNullReferenceValue = "IsNullReferenceValue";
        public const string SubItem = "SubItem";
        public const string SubItemType = "SubItemType";
        public const string Comment = "Comment";

        // For Dictionary
        public const string DictionaryEntry = "DictionaryEntry";
        public const string Key = "Key";
        public const string Value = "Value";
        public const string KeyType = "KeyType";
        public const string ValueType = "ValueType";
    }
}
