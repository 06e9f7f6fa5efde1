/*
 * Keeps roles in a list; All returns the live list itself, so callers can change it directly, and
 * RemoveRole drops only the first matching entry.
 */
using System.Collections.Generic;

namespace SlXnaDemoLib.Model3D
{
    using SLXnaGameLib.Model3D;

    public sealed class RoleManager
    {
        private List<Role> roles = new List<Role>();

        public List<Role> All
        {
            get
            {
                return roles;
            }
        }

        public void AddRole(Role role)
        {
            roles.Add(role);
        }

        public void RemoveRole(Role role)
        {
            roles.Remove(role);
        }
    }
}
