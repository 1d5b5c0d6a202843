/*
 * Copies structures between managed values and unmanaged HGlobal blocks or byte arrays using
 * Marshal. The pointer-returning methods hand the block to the caller, who frees it with
 * FreeHGlobal. IntPtr_2_Struct frees the pointer it reads, so it pairs with Struct_2_IntPtr. The
 * byte-array methods use a scratch buffer that is freed in finally.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Common.Tools
{
    public class MarshalHelper
    {
        /// <summary>
        /// 结构体数组 转 指向连续空间的指针地址(调用者调用完后，记得使用[Marshal]类的[FreeHGlobal]方法释放指针指向的内存空间)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="InputArray"></param>
        /// <returns></returns>
        public static IntPtr StructArray_2_IntPtr<T>(T[] InputArray) where T : new()
        {
            int arrayLen = InputArray.Length;

            // All elements sit back to back in one block. With an 8-byte T and 3 elements the
            // block is 24 bytes, and element 2 starts at offset 16. An empty array still gets a
            // zero-byte block that must be freed.
            IntPtr pStr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)) * arrayLen);

            for (int i = 0; i < arrayLen; i++)
            {
                IntPtr pStrAdd = new IntPtr(pStr.ToInt64() + i * Marshal.SizeOf(typeof(T)));
                // fDeleteOld is false because the new block holds no earlier structure whose
                // contents should be released.
                Marshal.StructureToPtr(InputArray[i], pStrAdd, false);
            }

            return pStr;
        }

        /// <summary>
        /// 指向连续空间的指针地址 转 结构体数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arrayPtr"></param>
        /// <param name="arraySize"></param>
        /// <returns></returns>
        public static T[] IntPtr_2_StructArray<T>(IntPtr arrayPtr, int arraySize) where T : new()
        {
            T[] array = new T[arraySize];

            for (int i = 0; i < arraySize; i++)
            {
                // Offsets use the same per-element size as StructArray_2_IntPtr, so arraySize must
                // not exceed the count written there.
                IntPtr pStrAdd = new IntPtr(arrayPtr.ToInt64() + i * Marshal.SizeOf(typeof(T)));
                array[i] = (T)Marshal.PtrToStructure(pStrAdd, typeof(T));
            }

            return array;
        }

        /// <summary>
        /// 结构体 转 IntPtr 指针地址(调用者调用完后，记得使用[Marshal]类的[FreeHGlobal]方法释放指针指向的内存空间)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static IntPtr Struct_2_IntPtr<T>(T structure) where T : new()
        {
            IntPtr pStructure = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
            Marshal.StructureToPtr(structure, pStructure, false);
            return pStructure;
        }

        /// <summary>
        /// 指针地址IntPtr 转 结构体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ptr"></param>
        /// <returns></returns>
        public static T IntPtr_2_Struct<T>(IntPtr ptr) where T : new()
        {
            T structure = (T)Marshal.PtrToStructure(ptr, typeof(T));

            // The block is released here, so ptr must come from Marshal.AllocHGlobal, as
            // Struct_2_IntPtr's does, and must not be read or freed again afterwards.
            Marshal.FreeHGlobal(ptr);

            return structure;
        }

        /// <summary>
        /// 释放通过  Marshal.AllocHGlobal()    方法申请的非托管内存
        /// </summary>
        /// <param name="ptr"></param>
        public static void FreeHGlobal(IntPtr ptr)
        {
            Marshal.FreeHGlobal(ptr);
        }

        public static byte[] StructToBytes<T>(T structure) where T : new()
        {
            int size = Marshal.SizeOf(structure);

            IntPtr buffer = Marshal.AllocHGlobal(size);

            try
            {
                Marshal.StructureToPtr(structure, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static T BytesToStruct<T>(byte[] bytes) where T : new()
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Exactly size bytes are copied, so extra bytes in a longer array are ignored. A
                // shorter array makes Marshal.Copy throw, and finally still frees the buffer.
                Marshal.Copy(bytes, 0, buffer, size);
                return (T)Marshal.PtrToStructure(buffer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
