/*
 * Holds a user's type, password bytes and permission tree, and turns enum members into display
 * text through their attributes. GetEnumerationDescription gives one label per member; ToString
 * and the permission tree use it to name their nodes. GetEnumerationDescriptionText gives the list
 * of names a member may match, and the permission check compares node names against that list.
 */
namespace PMAccessControl
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ComponentModel;
    using AccessControl;

    /// <summary>
    /// Carries a comma-separated list of names for an enum member. GetEnumerationDescriptionText
    /// prefers it over DescriptionAttribute, so one member can match several permission nodes.
    /// </summary>
    public class DescriptionTextAttribute : Attribute
    {
        private string _descriptionText;
        public DescriptionTextAttribute(string descriptionText)
        {
            DescriptionText = descriptionText;
        }

        public string DescriptionText
        {
            get
            {
                return _descriptionText;
            }
            set
            {
                _descriptionText = value;
            }
        }
    }
    [Serializable]
    public class PMUser
    {
        private byte[] _password;
        private PMUserType _userType;
        /// <summary>
        /// Null until assigned, and IsAccessControlEnabled reports false for a user whose
        /// permissions are null.
        /// </summary>
        private PMUserAccessPermissions _userPermissions;

        public PMUser(PMUserType type, byte[] password)
        {
            _userType = type;
            _password = password;
        }

        public PMUserType UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        public byte[] Password 
        {
            get { return _password; }
            set { _password = value; }
        }

        public PMUserAccessPermissions UserPermissions
        {
            get { return _userPermissions; }
            set { _userPermissions = value; }
        }

        public override string ToString()
        {
            return GetEnumerationDescription(UserType);
        }

        /// <summary>
        /// enumValue must be a named member, because for a value with no matching field GetField
        /// returns null and the call throws. A description "X:Y" yields "Y", and "X:Y:Z" also
        /// yields "Y", since only the second colon-separated part is kept. Without a colon the
        /// whole description is used, and without the attribute the member name.
        /// </summary>
        public static string GetEnumerationDescription(Enum enumValue)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                string[] nameParts = attributes[0].Description.Split(new Char[] { ':' });
                if (nameParts.Length > 1)
                {
                    return nameParts[1];
                }
                return attributes[0].Description;
            }
            else
            {
                return enumValue.ToString();
            }
        }


        public static List<string> GetEnumerationDescriptionText(Enum enumValue)
        {
            FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
            List<string> descriptionTexts = new List<string>();
            // Split does not trim, so "A, B" gives "A" and " B", and the second entry only matches
            // a node name that starts with the same space.
            DescriptionTextAttribute[] descriptionTextAttributes = (DescriptionTextAttribute[])fieldInfo.GetCustomAttributes(typeof (DescriptionTextAttribute), false);
            if(descriptionTextAttributes.Length > 0)
            {
                descriptionTexts.AddRange(descriptionTextAttributes[0].DescriptionText.Split(new[] {','}));
                return descriptionTexts;
            }
            // Falls back to the same single label GetEnumerationDescription builds, so the
            // returned list always holds at least one entry.
            DescriptionAttribute[] descriptionAttributes = (DescriptionAttribute[]) fieldInfo.GetCustomAttributes(typeof (DescriptionAttribute), false);
            if (descriptionAttributes.Length > 0)
            {
                string[] descriptions = descriptionAttributes[0].Description.Split(new Char[] { ':' });
                if (descriptions.Length > 1)
                {
                    descriptionTexts.Add(descriptions[1]);
                    return descriptionTexts;
                }
                descriptionTexts.Add(descriptionAttributes[0].Description);
                return descriptionTexts;
            }

            descriptionTexts.Add(enumValue.ToString());
            return descriptionTexts;
        }


    }
}
