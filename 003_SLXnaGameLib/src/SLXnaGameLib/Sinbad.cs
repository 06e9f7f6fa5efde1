/*
 * Declares two enums: seven action states a role can be in, such as attack, move or injure, and
 * the four compass directions it can face.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nine.Animations;
using Nine.Graphics;

namespace SLXnaGameLib
{
    public enum RoleStates
    {
        Attack = 0,
        Move = 1,
        Stand = 2,
        Weak = 3,
        Defence = 4,
        Injure = 5,
        Skill = 6,
    };

    public enum Directions
    {
        South = 0,
        North = 1,
        West = 2,
        East = 3,
    };
}
