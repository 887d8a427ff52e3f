/*
 * Converts between enum values and the text of their DescriptionAttribute by reflecting over the
 * enum's fields. GetErrorMessage turns an ErrorCodes value into its description, and
 * GetEnumValueFromDescription goes the other way for any enum type.
 */
using System;   //特性类
using System.ComponentModel;    //描述类
using System.Reflection;    //元数据
using System.Linq;

namespace HotelBackend.Tizen2018.BLL
{
	internal class ErrorMessage
	{
		internal static string GetErrorMessage (ErrorCodes errorData)
		{
			string returnvalue = string.Empty;
			returnvalue = GetEnumDescription (errorData);
			return returnvalue;
		}

		//获取枚举类子项描述信息
		private static string GetEnumDescription (Enum enumVal)
		{
			Type type = enumVal.GetType ();                         //获取类型
			string valStr = Enum.GetName (type, enumVal);           //获取名称
			// Enum.GetName gives null for a value with no named member; then, as for a member
			// without a description, the value's ToString text is returned.
			if (valStr != null) {
				FieldInfo fieldinfo = type.GetField (valStr);        //使用反射获取该字段信息
				if (fieldinfo != null) {

					DescriptionAttribute descript = Attribute.GetCustomAttribute (fieldinfo, typeof(DescriptionAttribute)) as DescriptionAttribute;   //获取该字段特性
					if (descript != null) {
						return descript.Description;                  //返回相应的描述信息
					}
				}
			}
			return enumVal.ToString ();
		}

		/// <summary>
		/// 通过枚举获取相应的值
		/// </summary>
		/// <typeparam name="T">枚举类型</typeparam>
		/// <param name="description">描述信息</param>
		/// <returns>返回值</returns>
		internal static T GetEnumValueFromDescription<T> (string description)
		{
			Type enumType = typeof(T);
			if (!enumType.IsEnum) {
				throw new ArgumentException ("Type is not Enum");
			}
			FieldInfo[] fields = enumType.GetFields ();
			var query = from f in fields
						from a in f.GetCustomAttributes (typeof(DescriptionAttribute), false)
						select new {
							Field = f,
							Att = a
						};
			// The comparison is exact and case-sensitive. SingleOrDefault throws
			// InvalidOperationException when two members share the description, and with no match
			// the method returns default(T), the enum's zero value.
			var q = query.Where (a => ((DescriptionAttribute)a.Att).Description == description).SingleOrDefault ();
			if (q != null && q.Field != null && q.Field.GetRawConstantValue () != null) {
				// The raw constant is boxed as the enum's underlying type, and the CLR allows
				// unboxing it straight to the enum type T.
				return (T)q.Field.GetRawConstantValue ();
			}
			return default(T);
		}
	}
}
