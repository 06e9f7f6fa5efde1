/*
 * Stores one keyframe's location, scale and quaternion rotation as raw float arrays, and folds
 * whichever are set into a single XNA transform matrix.
 */
using Microsoft.Xna.Framework;

namespace XNA.Blend.Parser
{


    /// <summary>
    /// One KeyFrame of ActionPropValues.
    /// </summary>
    internal class ActionKeyframe
    {

        #region Fields

        float[] _Location;

        float[] _Rotation;

        float[] _Scale;

        #endregion


        #region Properties

        internal Matrix Matrix
        {

            get
            {
                var m = Matrix.Identity;

                // Scale, then rotation, then translation are multiplied in that order, so with XNA
                // row vectors a point is scaled first and moved last; a null array skips its step.
                if (Scale != null)
                {
                    m *= Matrix.CreateScale(
                        Scale[0], Scale[1], Scale[2]);
                }

                if (Rotation != null)
                {
                    // Index 0 holds W and indexes 1 to 3 hold X, Y, Z, so they are reordered to
                    // fit XNA's (x, y, z, w) constructor.
                    m *= Matrix.CreateFromQuaternion(new Quaternion(
                        Rotation[1], 
                        Rotation[2], 
                        Rotation[3], 
                        Rotation[0]));
                }

                if (Location != null)
                {
                    m *= Matrix.CreateTranslation(
                        Location[0], Location[1], Location[2]);
                }

                return m;
            }

        }


        internal float[] Location
        {

            get { return _Location; }
            set { _Location = value; }

        }


        internal float[] Rotation
        {

            get { return _Rotation; }
            set { _Rotation = value; }

        }


        internal float[] Scale
        {

            get { return _Scale; }
            set { _Scale = value; }

        }


        #endregion

    }


}
