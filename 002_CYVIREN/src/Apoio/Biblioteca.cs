using System;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Funções de apoio do Assistente.
    /// </summary>
    public class Biblioteca
    {
        /// <summary>
        /// Pasta "Arquivos de Programas (x86)": num processo de 64 bits, ou de 32 bits num Windows de
        /// 64 bits, é ProgramFiles(x86); num Windows de 32 bits é ProgramFiles.
        /// </summary>
        public static string ProgramFilesx86()
        {
            if (IntPtr.Size == 8 || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
    }
}
