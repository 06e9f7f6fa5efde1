using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework;
namespace Nine.Content.Pipeline
{
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [ContentTypeWriter, DebuggerStepThrough]
    internal class BounceCurveContentWriter : ContentTypeWriter<BounceCurveContent> {
        protected override void Write(ContentWriter output, BounceCurveContent value)
        {
            output.Write(value.Strength);
        }
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.BounceCurveReader, Nine, Version=1.2.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.BounceCurve, Nine, Version=1.2.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [ContentTypeWriter, DebuggerStepThrough]
    internal class CustomCurveContentWriter : ContentTypeWriter<CustomCurveContent> {
        protected override void Write(ContentWriter output, CustomCurveContent value)
        {
            output.WriteObject(value.Curve);
        }
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.CustomCurveReader, Nine, Version=1.2.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.CustomCurve, Nine, Version=1.2.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [ContentTypeWriter, DebuggerStepThrough]
    internal class ElasticCurveContentWriter : ContentTypeWriter<ElasticCurveContent> {
        protected override void Write(ContentWriter output, ElasticCurveContent value)
        {
            output.Write(value.Strength);
        }
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.ElasticCurveReader, Nine, Version=1.2.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.ElasticCurve, Nine, Version=1.2.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
