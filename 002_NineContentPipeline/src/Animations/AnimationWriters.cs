#pragma warning disable 1591 // Disable warning of XML comment.

using System;
using System.Security;
using System.Windows.Markup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Audio;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework.Content.Pipeline.Builder;
using Microsoft.Xna.Framework.Graphics;
using Nine.Animations;
using Nine.Content.Pipeline.Xaml;


namespace Nine.Content.Pipeline.Animations
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class BooleanAnimationWriter : ContentTypeWriter<BooleanAnimation>
    {
        protected override void Write(ContentWriter output, BooleanAnimation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.BooleanAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.BooleanAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class ByteAnimationWriter : ContentTypeWriter<ByteAnimation>
    {
        protected override void Write(ContentWriter output, ByteAnimation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.ByteAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.ByteAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class CharAnimationWriter : ContentTypeWriter<CharAnimation>
    {
        protected override void Write(ContentWriter output, CharAnimation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.CharAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.CharAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class ColorAnimationWriter : ContentTypeWriter<ColorAnimation>
    {
        protected override void Write(ContentWriter output, ColorAnimation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.ColorAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.ColorAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class DecimalAnimationWriter : ContentTypeWriter<DecimalAnimation>
    {
        protected override void Write(ContentWriter output, DecimalAnimation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.DecimalAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.DecimalAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class DelayAnimationWriter : ContentTypeWriter<DelayAnimation>
    {
        protected override void Write(ContentWriter output, DelayAnimation value)
        {
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.DelayAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.DelayAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class DoubleAnimationWriter : ContentTypeWriter<DoubleAnimation>
    {
        protected override void Write(ContentWriter output, DoubleAnimation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.DoubleAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.DoubleAnimation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriterAttribute()]
    class Int16AnimationWriter : ContentTypeWriter<Int16Animation>
    {
        protected override void Write(ContentWriter output, Int16Animation value)
        {
            output.WriteObject(value.From);
            output.WriteObject(value.To);
            output.WriteObject(value.By);
            output.Write((ushort)value.Easing);
            WriteObject(output, value, "Curve", value.Curve);
            WriteObject(output, value, "Duration", value.Duration);
            output.Write(value.TargetProperty ?? string.Empty);
            output.WriteObject(value.BeginTime);
            output.WriteObject(value.EndTime);
            output.Write(value.Speed);
            output.Write(value.AutoReverse);
            output.Write((ushort)value.StartupDirection);
            output.Write((ushort)value.Direction);
            output.Write(value.Repeat);
            WriteObject(output, value, "Position", value.Position);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }

		public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.Int16AnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Animations.Int16Animation, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}

#pragma warning restore 1591 // Restore warning of XML comment.
