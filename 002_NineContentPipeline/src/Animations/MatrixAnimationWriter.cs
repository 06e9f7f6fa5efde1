namespace Nine.Content.Pipeline.Animations {
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    
    
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [DebuggerStepThrough()]
    [ContentTypeWriterAttribute()]
    internal class MatrixAnimationWriter : ContentTypeWriter<Nine.Animations.MatrixAnimation> {
        
        protected override void Write(ContentWriter output, Nine.Animations.MatrixAnimation value) {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write(((ushort)(value.Easing)));
            this.WriteObject(output, value, "Curve", value.Curve);
            this.WriteObject(output, value, "Duration", value.Duration);
            output.Write(((value.TargetProperty != null) 
                            ? value.TargetProperty
                            : string.Empty));
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write(((ushort)(value.StartupDirection)));
            output.Write(((ushort)(value.Direction)));
            output.Write(value.Repeat);
            this.WriteObject(output, value, "Position", value.Position);
            output.Write(((value.Name != null) 
                            ? value.Name
                            : string.Empty));
            this.WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }
        
        private void WriteObject(ContentWriter output, object parent, string member, object value) {
            Nine.Content.Pipeline.Xaml.PropertyInstance key = new Nine.Content.Pipeline.Xaml.PropertyInstance(parent, member);
            System.Collections.Generic.IDictionary<Nine.Content.Pipeline.Xaml.PropertyInstance, object> data = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (data.ContainsKey(key)) {
                output.WriteObject(data[key]);
                 } else {
                output.WriteObject(value);
            }
        }
        
        public override string GetRuntimeReader(Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform) {
            return "Nine.Animations.MatrixAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, Pu" +
                "blicKeyToken=ed8336b5652212a9";
        }
        
        public override string GetRuntimeType(Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform) {
            return "Nine.Animations.MatrixAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyTo" +
                "ken=ed8336b5652212a9";
        }
    }
}
