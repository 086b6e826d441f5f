
/*
 * Keeps the current user role, which is Novice unless one is passed to the constructor, and calls
 * an optional callback with the new role whenever UserRole is set.
 */
namespace zendeNia
{
    /// <summary>
    /// Rollenmanagement
    /// </summary>
    public class Cl_UserRole
    {
        private eUserRole m_UserRole = eUserRole.Novice;
        UserRoleChanged_delegate m_UserRoleChangedDelegate = null;

        public Cl_UserRole()
        {
        }

        public Cl_UserRole(eUserRole role)
        {
            m_UserRole = role;
        }

        public UserRoleChanged_delegate UserRoleChangedDelegate
        {
            get { return m_UserRoleChangedDelegate; }
            set { m_UserRoleChangedDelegate = value; }
        }

        public eUserRole UserRole
        {
            get { return m_UserRole; }
            set
            {
                m_UserRole = value;
                // The callback runs on every set, even when the value is unchanged; the
                // constructor writes the field directly and never calls it.
                if (m_UserRoleChangedDelegate != null)
                {
                    m_UserRoleChangedDelegate(m_UserRole);
                }
            }
        }
    }
}
