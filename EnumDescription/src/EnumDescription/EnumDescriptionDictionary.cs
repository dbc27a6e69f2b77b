using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace EnumDescripions
{
    // Constrain to an enum. Doesn't work in all versions of .net.
    public class EnumDescripionDictionary<T> : Dictionary<T, string>
        where T : struct, IComparable, IConvertible, IFormattable
    {
        public EnumDescripionDictionary()
        {
            // The constraints admit non-enum structs such as int, so this is checked at runtime.
            if (!typeof(T).IsEnum)
            {
                throw new NotSupportedException("Generic parameter T must be of type Enum.");
            }

            // Public static fields are exactly the named members; the instance value__ field is
            // left out.
            var enumMembers = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (var member in enumMembers)
            {
                var attribute = member.GetCustomAttribute<DescriptionAttribute>();
                if (attribute != null)
                {
                    var description = attribute.Description;
                    // A missing or empty description falls through to the member name below.
                    if (!string.IsNullOrEmpty(description))
                    {
                        // Members sharing one underlying value parse to the same key, so the
                        // second Add throws.
                        this.Add((T)Enum.Parse(typeof(T), member.Name), description);
                        continue;
                    }
                }
                this.Add((T)Enum.Parse(typeof(T), member.Name), member.Name);
            }

            // This is a one-time system population. After object initialization, 
            // there is no way for the underlying enum type to change, so there should
            // be no way to remove a member.
        }

        public new void Remove(T key)
        {
            throw new InvalidOperationException($"Items may not be removed from this dictionary as type '{typeof(T).Name}' has not changed.");
        }
    }
}
