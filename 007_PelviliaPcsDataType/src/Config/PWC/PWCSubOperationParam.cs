/*
 * Represents one step of an operation sequence as an operation kind plus the raw bytes of its
 * parameter struct. CommonParam_Set picks the kind from the struct's type and packs the struct
 * into bytes. CommonParam_Get unpacks the bytes back into a requested struct type. ToString uses
 * the stored kind to choose which struct to unpack and print. Set and ToString use the same
 * thirteen kind-and-struct pairs.
 */
using System;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;
using System.Runtime.InteropServices;


namespace Pelvilia.Pcs.DataType.Config.PWC
{
    public class PWCSubOperationParam
    {
        /// <summary>
        /// The public setters let Type and ParamBuffer be assigned separately; only CommonParam_Set
        /// updates both together.
        /// </summary>
        EPWCOperationType _type;
        byte[] _paramBuffer;

        public EPWCOperationType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public byte[] ParamBuffer
        {
            get { return _paramBuffer; }
            set { _paramBuffer = value; }
        }

        public T CommonParam_Get<T>()
        {
            // Only the byte count is checked, not Type, so any struct with the same marshaled size
            // can be read from the buffer. For example, a 12-byte buffer requested as a 16-byte
            // struct throws here.
            if (ParamBuffer == null || ParamBuffer.Length != Marshal.SizeOf(typeof(T)))
            {
                throw new CustomApplicationException("Wrong operation.");
            }
            return (T)StaticHelper.BytesToStruct(ParamBuffer, typeof(T));
        }

        public void CommonParam_Set<T>(T param)
        {
            // Each branch pairs one parameter struct with its operation kind. The pairing must
            // stay the same as in ToString, or a stored step would be unpacked as the wrong
            // struct.
            if (typeof(T) == typeof(SAbsorbInkParam))
            {
                Type  = EPWCOperationType.AbsorbInkOfTray;
            }
            else if (typeof(T) == typeof(SAbsorbInkOfHeadParam))
            {
                Type = EPWCOperationType.AbsorbInkOfHead;
            }
            else if (typeof(T) == typeof(SWipeInkParam))
            {
                Type = EPWCOperationType.WipeInk;
            }
            else if (typeof(T) == typeof(SPWCWaitParam))
            {
                Type = EPWCOperationType.Wait;
            }
            else if (typeof(T) == typeof(SPWCSpitParam))
            {
                Type = EPWCOperationType.Spit;
            }
            else if (typeof(T) == typeof(SPWCSpitParam_Simple))
            {
                Type = EPWCOperationType.Spit_Simple;
            }
            else if (typeof(T) == typeof(SPWCPurgeInkParam))
            {
                Type = EPWCOperationType.PurgeInk;
            }
            else if (typeof(T) == typeof(SPWCMove_M5_Param))
            {
                Type = EPWCOperationType.M5_Move;
            }
            else if (typeof(T) == typeof(SPWCMove_X_Param))
            {
                Type = EPWCOperationType.X_Move;
            }
            else if (typeof(T) == typeof(SPWCMove_Y_Param))
            {
                Type = EPWCOperationType.Y_Move;
            }
            else if (typeof(T) == typeof(SPWCMove_Z_Param))
            {
                Type = EPWCOperationType.Z_Move;
            }
            else if (typeof(T) == typeof(SMotorContinueMoveParam))
            {
                Type = EPWCOperationType.MotorContinueMove;
            }
            else if (typeof(T) == typeof(SDeviceDriveParam))
            {
                Type = EPWCOperationType.DeviceDrive;
            }
            else
            {
                // An unlisted type throws before anything is assigned, so neither Type nor
                // ParamBuffer changes.
                throw new CustomApplicationException("Wrong Type : PWCOperationType");
            }

            ParamBuffer = StaticHelper.StructToBytes(param);
        }

        public override string ToString()
        {
            string str = string.Empty;
            // A kind without a case leaves the empty string. A buffer whose length does not match
            // the chosen struct makes CommonParam_Get throw out of ToString.
            switch (Type)
            {
                case EPWCOperationType.AbsorbInkOfHead:
                    str = this.CommonParam_Get<SAbsorbInkOfHeadParam>().ToString();
                    break;
                case EPWCOperationType.AbsorbInkOfTray:
                    // AbsorbInkOfTray unpacks as SAbsorbInkParam, the mirror of the pairing in
                    // CommonParam_Set.
                    str = this.CommonParam_Get<SAbsorbInkParam>().ToString();
                    break;
                case EPWCOperationType.M5_Move:
                    str = this.CommonParam_Get<SPWCMove_M5_Param>().ToString();
                    break;
                case EPWCOperationType.PurgeInk:
                    str = this.CommonParam_Get<SPWCPurgeInkParam>().ToString();
                    break;
                case EPWCOperationType.Spit:
                    str = this.CommonParam_Get<SPWCSpitParam>().ToString();
                    break;
                case EPWCOperationType.Spit_Simple:
                    str = this.CommonParam_Get<SPWCSpitParam_Simple>().ToString();
                    break;
                case EPWCOperationType.Wait:
                    str = this.CommonParam_Get<SPWCWaitParam>().ToString();
                    break;
                case EPWCOperationType.WipeInk:
                    str = this.CommonParam_Get<SWipeInkParam>().ToString();
                    break;
                case EPWCOperationType.X_Move:
                    str = this.CommonParam_Get<SPWCMove_X_Param>().ToString();
                    break;
                case EPWCOperationType.Y_Move:
                    str = this.CommonParam_Get<SPWCMove_Y_Param>().ToString();
                    break;
                case EPWCOperationType.Z_Move:
                    str = this.CommonParam_Get<SPWCMove_Z_Param>().ToString();
                    break;
                case EPWCOperationType.MotorContinueMove:
                    str = this.CommonParam_Get<SMotorContinueMoveParam>().ToString();
                    break;
                case EPWCOperationType.DeviceDrive:
                    str = this.CommonParam_Get<SDeviceDriveParam>().ToString();
                    break;
            }
            return str;
        }
    }
}
