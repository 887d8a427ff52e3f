/*
 * Turns ErrorCodes values into their Description attribute text and finds enum members from that
 * text, and defines TizenException, which carries a formatted message or an ErrorCodes value.
 * GetErrorMessage passes its code to GetEnumDescription, which falls back to the member name when
 * no Description is present. GetEnumValueFromDescription works for any enum type by scanning its
 * fields' attributes.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace HotelBackend.Tizen.BLL
{
    internal class ErrorMessage
    {
        internal static string GetErrorMessage(ErrorCodes errorData)
        {
            string message = String.Empty;
            message = GetEnumDescription(errorData);
            return message;
        }
        /// <summary>
        /// Enum.GetName returns null for a value that matches no named member, such as an integer
        /// cast to the enum, so that case and a member without Description both end in ToString.
        /// </summary>
        private static string GetEnumDescription(Enum enumVal)
        {
            Type type = enumVal.GetType();
            string name = Enum.GetName(type, enumVal);

            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attribute != null)
                    {
                        return attribute.Description;
                    }
                }
            }
            return enumVal.ToString();
        }
        internal static T GetEnumValueFromDescription<T>(string description)
        {
            Type type = typeof(T);
            if (!type.IsEnum) throw new ArgumentException("Type is not Enum");

            // The enum's instance value field is also returned but has no Description, so it never
            // matches.
            FieldInfo[] fields = type.GetFields();
            // SingleOrDefault throws if two members share the description; no match gives null, so
            // the result is default(T), the enum's zero value, indistinguishable from a real
            // member equal to zero.
            var field = fields.SelectMany(f => f.GetCustomAttributes(
                typeof(DescriptionAttribute), false), (
                    f, a) => new { Field = f, Att = a }).Where(
                    a => ((DescriptionAttribute)a.Att)
                        .Description == description).SingleOrDefault();
            if (field != null && field.Field != null)
            {
                // The raw constant is the member's underlying integral value, which is cast back
                // to T.
                object value = field.Field.GetRawConstantValue();
                return value == null ? default(T) : (T)value;
            }
            else
            {
                return default(T);
            }
        }
    }
    [Serializable]
    public class TizenException : Exception
    {
        /// <summary>
        /// Message is the member name, not its Description text; only this constructor sets
        /// ErrorCode, so the others leave it at the zero value.
        /// </summary>
        public TizenException(ErrorCodes code) : base(Enum.GetName(typeof(ErrorCodes), code))
        {
            ErrorCode = code;
        }

        /// <summary>
        /// Create a new TizenException with the given messages.
        /// </summary>
        public TizenException(string message) : base(message)
        {
        }

        /// <summary>
        /// A null args array becomes empty so formatting still succeeds, always with invariant
        /// culture.
        /// </summary>
        public TizenException(string format, params object[] args) :base(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args ?? new object[0])) { }
        /// <summary>
        /// Create a new TizenException with the given inner exception.
        /// </summary>
        public TizenException(string message, Exception innerException) : base(message, innerException) { }
        public TizenException(string format, Exception innerException, params Object[] args) :base(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args ?? new object[0]), innerException) { }
        /// <summary>
        /// Restores only the state kept by the base Exception; ErrorCode is not read here.
        /// </summary>
        protected TizenException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ErrorCodes ErrorCode { get; set; }
    }
}
