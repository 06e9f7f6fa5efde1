namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Nine;
    using Nine.Content;
    using Nine.Graphics;

    [ContentSerializerRuntimeType("Nine.Graphics.ObjectModel.DrawableModel, Nine.Graphics")]
    [System.Windows.Markup.ContentPropertyAttribute("Material")]
    [System.Windows.Markup.RuntimeNamePropertyAttribute("Name")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
    public class DrawableModelContent : System.Xaml.IAttachedPropertyStore
    {
        public DrawableModelContent()
        {
            Alpha = ((float)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("1")));
            CastShadow = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True")));
            DiffuseColor = ((global::Microsoft.Xna.Framework.Vector3)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(global::Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("1, 1, 1")));
            LightingEnabled = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True")));
            MaxAffectingLights = ((int)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(int)).ConvertFromInvariantString("4")));
            MaxReceivedShadows = ((int)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(int)).ConvertFromInvariantString("1")));
            MultiPassLightingEnabled = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False")));
            MultiPassShadowEnabled = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False")));
            OverrideModelMaterial = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True")));
            OverrideModelTextures = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False")));
            ReceiveShadow = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False")));
            this.Transform = Matrix.Identity;
            Visible = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True")));
        }

        [ContentSerializerAttribute(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        private Vector3 position;
        private Vector3 rotation;
        private RotationOrder rotationOrder;
        private Vector3 scale = Vector3.One;
        void System.Xaml.IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<System.Xaml.AttachableMemberIdentifier, object>[] array, int index)
        {
            foreach (var entry in this.AttachedProperties)
            {
                array[index++] = new KeyValuePair<System.Xaml.AttachableMemberIdentifier, object>(new System.Xaml.AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
            }
        }
        
        int System.Xaml.IAttachedPropertyStore.PropertyCount
        {
            get 
            {
                return this.AttachedProperties.Count;
            }
        }
        
        bool System.Xaml.IAttachedPropertyStore.RemoveProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier)
        {
            return this.AttachedProperties.RemoveAll(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        
        void System.Xaml.IAttachedPropertyStore.SetProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((System.Xaml.IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            this.AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }

        bool System.Xaml.IAttachedPropertyStore.TryGetProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            var entry = this.AttachedProperties.FirstOrDefault(i => i.Type == attachableMemberIdentifier.DeclaringType && i.MemberName == attachableMemberIdentifier.MemberName);
            value = (entry != null) ? entry.Value : null;            
            return entry != null;
        }
        
        class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }

        [ContentSerializerAttribute(Optional = true)]
        public virtual global::Microsoft.Xna.Framework.Vector3 Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
                this.UpdateTransform();
            }
        }
        
        [ContentSerializerAttribute(Optional = true)]
        public virtual global::Microsoft.Xna.Framework.Vector3 Rotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                this.rotation = value;
                this.UpdateTransform();
            }
        }
        
        [ContentSerializerAttribute(Optional = true)]
        public RotationOrder RotationOrder
        {
            get
            {
                return this.rotationOrder;
            }
            set
            {
                this.rotationOrder = value;
                this.UpdateTransform();
            }
        }
        
        [ContentSerializerAttribute(Optional = true)]
        public virtual global::Microsoft.Xna.Framework.Vector3 Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                this.scale = value;
                this.UpdateTransform();
            }
        }

        private void UpdateTransform()
        {
            var radians = new Vector3(
                global::Microsoft.Xna.Framework.MathHelper.ToRadians(this.rotation.X),
                global::Microsoft.Xna.Framework.MathHelper.ToRadians(this.rotation.Y),
                global::Microsoft.Xna.Framework.MathHelper.ToRadians(this.rotation.Z));
            this.Transform = Matrix.CreateScale(this.scale) * MatrixHelper.CreateRotation(radians, this.RotationOrder) * Matrix.CreateTranslation(this.position);
        }
        
        [System.ComponentModel.DefaultValueAttribute("1")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual float Alpha { get; set; }

        [System.ComponentModel.DefaultValueAttribute("True")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool CastShadow { get; set; }

        [System.ComponentModel.DefaultValueAttribute("1, 1, 1")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual global::Microsoft.Xna.Framework.Vector3 DiffuseColor { get; set; }

        [System.ComponentModel.DefaultValueAttribute("True")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool LightingEnabled { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual object Material { get; set; }

        [System.ComponentModel.DefaultValueAttribute("4")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual int MaxAffectingLights { get; set; }

        [System.ComponentModel.DefaultValueAttribute("1")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual int MaxReceivedShadows { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual ContentReference<global::Microsoft.Xna.Framework.Content.Pipeline.Processors.ModelContent> Model { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual DrawableModelPartContent[] ModelParts { get; set; }

        [System.ComponentModel.DefaultValueAttribute("False")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool MultiPassLightingEnabled { get; set; }

        [System.ComponentModel.DefaultValueAttribute("False")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool MultiPassShadowEnabled { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual string Name { get; set; }

        [System.ComponentModel.DefaultValueAttribute("True")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool OverrideModelMaterial { get; set; }

        [System.ComponentModel.DefaultValueAttribute("False")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool OverrideModelTextures { get; set; }

        [System.ComponentModel.DefaultValueAttribute("False")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool ReceiveShadow { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual object SharedSkeleton { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual object Tag { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual global::Microsoft.Xna.Framework.Matrix Transform { get; set; }

        [System.ComponentModel.DefaultValueAttribute("True")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool Visible { get; set; }
    }
}
