/*
 * Sends an ADC address and reads back three shorts from the reply, in order: conversion register,
 * over-range flag and oscillation detect.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AdcConvert : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AdcConvert; }
        }

        public uint Address;
        public short ConversionRegister;
        public short OverRangeFlag;
        public short OscillationDetect;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "Address", Address
                    });
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The three reads must stay in this order, because each one consumes the next short of
            // the reply.
            ConversionRegister = oSerializer.ByteDeserializeShort("ConversionRegister");
            OverRangeFlag = oSerializer.ByteDeserializeShort("OverRangeFlag");
            OscillationDetect = oSerializer.ByteDeserializeShort("OscillationDetect");
        }
    }
}
