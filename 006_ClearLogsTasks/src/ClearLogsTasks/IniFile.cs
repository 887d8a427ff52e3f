/*
 * Wraps the kernel32 private-profile functions so that one INI file, fixed by the path given to
 * the constructor, can be read and written by section and key.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ClearLogsTasks
{
    public class IniFile
    {
        public string path;
        
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal,
            int size, string filePath);

        /// <summary>
        /// 클래스 생성자
        /// </summary>
        /// <param name="INIPath"></param>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }
     
        /// <summary>
        /// INI파일에 값 쓰기
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // The file at path is updated on every call, and the API's return value is discarded.
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// INI파일에 값 읽기
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key)
        {
            // Values are read into a 255-character buffer, so longer values come back truncated,
            // and a missing section or key yields the empty default string.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }
    }
}
