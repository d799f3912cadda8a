/*
 * Runs an external command built from the input path, three numbers and an output path, and
 * reports success by whether the output file exists afterwards.
 */
using ProcessMemory;
using System.IO;
using ProcessRunner;

namespace Verification
{
    internal class FileVerifier
    {
        public bool VerifyFile(string inputPath, int firstValue, int secondValue, int thirdValue, string outputPath)
        {
            // FileInfo.Length throws when the input file doesn't exist, so a missing input raises
            // an exception rather than returning false.
            FileInfo inputInfo = new FileInfo(inputPath);
            if (inputInfo.Length < 0)
                return false;
            string arguments = ProcessPatcher.DecryptString(72220) + inputPath + ProcessPatcher.DecryptString(72230) + firstValue + ProcessPatcher.DecryptString(72270) + secondValue + ProcessPatcher.DecryptString(72300) + thirdValue + ProcessPatcher.DecryptString(72306) + outputPath;
            CommandRunner runner = new CommandRunner();
            bool result = false;
            result = runner.RunProcess(arguments);
            // The process result is replaced here; only the output file's presence decides the
            // return value.
            result = File.Exists(outputPath);
            return result;
        }
    }
}
