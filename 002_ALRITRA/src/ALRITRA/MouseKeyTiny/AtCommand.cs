using System.Diagnostics;

namespace MouseKeyTiny
{
    public class AtCommand
    {
        /// <summary>
        /// 执行 adb 命令（platform-tools 需在环境变量 path 中），返回其输出
        /// </summary>
        public static string ADB(string args)
        {
            return Run("adb", args);
        }

        /// <summary>
        /// 执行程序并等待结束，返回其标准输出
        /// </summary>
        public static string Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
