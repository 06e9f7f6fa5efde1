// Stand-in for the engine runtime's particle effects, emitters and controllers (assembly
// Nine.Graphics): holds only the members the content writers read.
namespace Nine.Graphics.ParticleEffects
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class ParticleEffect : Transformable
    {
        public ParticleType ParticleType { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public float Stretch { get; set; }
        public Texture2D Texture { get; set; }
        public Rectangle? SourceRectangle { get; set; }
        public bool IsAdditive { get; set; }
        public bool SoftParticleEnabled { get; set; }
        public float SoftParticleFade { get; set; }
        public bool IsAsync { get; set; }
        public Vector3 BoundingBoxPadding { get; set; }
        public ParticleEmitter Emitter { get; set; }
        public List<ParticleController> Controllers { get; set; } = new List<ParticleController>();
    }

    public class ParticleEmitter : Transformable
    {
        public bool Enabled { get; set; }
        public int EmitCount { get; set; }
        public float Emission { get; set; }
        public TimeSpan Delay { get; set; }
        public TimeSpan Lifetime { get; set; }
        public Range<float> Duration { get; set; }
        public Range<Color> Color { get; set; }
        public Range<float> Size { get; set; }
        public Range<float> Rotation { get; set; }
        public Range<float> Speed { get; set; }
    }

    public class PointEmitter : ParticleEmitter { public float Spread { get; set; } }

    public class BoxEmitter : ParticleEmitter
    {
        public Vector3 Min { get; set; }
        public Vector3 Max { get; set; }
        public float Spread { get; set; }
    }

    public class CylinderEmitter : ParticleEmitter
    {
        public bool Shell { get; set; }
        public bool Radiate { get; set; }
        public float Height { get; set; }
        public float Spread { get; set; }
        public float Radius { get; set; }
    }

    public class LineEmitter : ParticleEmitter
    {
        public float Spread { get; set; }
        public Vector3[] LineList { get; set; }
    }

    public class SphereEmitter : ParticleEmitter
    {
        public bool Shell { get; set; }
        public bool Radiate { get; set; }
        public float Radius { get; set; }
        public float Spread { get; set; }
    }

    public class ParticleController
    {
        public bool Enabled { get; set; }
    }

    public class FadeController : ParticleController { }
    public class ForceController : ParticleController { public Vector3 Force { get; set; } }
    public class ColorController : ParticleController { public Range<Color> EndColor { get; set; } }
    public class RotationController : ParticleController { public Range<float> EndRotation { get; set; } }
    public class SizeController : ParticleController { public Range<float> EndSize { get; set; } }
    public class SpeedController : ParticleController { public Range<float> EndSpeed { get; set; } }

    public class AbsorbController : ParticleController
    {
        public Vector3 Position { get; set; }
        public float Force { get; set; }
    }

    public class TangentForceController : ParticleController
    {
        public float Force { get; set; }
        public Vector3 Up { get; set; }
        public Vector3 Center { get; set; }
    }
}
