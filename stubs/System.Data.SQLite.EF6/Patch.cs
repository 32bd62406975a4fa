// Build step, not a stand-in: patches a copy of System.Data.SQLite.EF6 1.0.115.5, which was built against
// System.Data.SQLite 1.0.115.5, to run on System.Data.SQLite 2.0.4 and Debian's libsqlite3.
// Arguments: the EF6 dll, the System.Data.SQLite dll, the patched copy to write.
namespace Patch
{
    using System.Linq;
    using Mono.Cecil;
    using Mono.Cecil.Cil;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var module = ModuleDefinition.ReadModule(args[0]);
            var sqlite = AssemblyDefinition.ReadAssembly(args[1]);
            module.AssemblyReferences.First(r => r.Name == sqlite.Name.Name).Version = sqlite.Name.Version;

            // 2.0.4 has ParseConnectionString(string, bool, bool) with a fourth parameter, strict.
            var parse = module.ImportReference(sqlite.MainModule.GetType("System.Data.SQLite.SQLiteConnection").Methods
                .First(m => m.Name == "ParseConnectionString" && m.Parameters.Count == 4));

            foreach (var method in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                foreach (var instruction in method.Body.Instructions.ToList())
                {
                    var called = instruction.Operand as MethodReference;
                    var text = instruction.Operand as string;

                    if (called != null && called.Name == parse.Name && called.Parameters.Count == 3)
                    {
                        method.Body.GetILProcessor().InsertBefore(instruction, Instruction.Create(OpCodes.Ldc_I4_0));
                        instruction.Operand = parse;
                    }
                    else if (text != null && text.Contains("last_rows_affected()"))
                    {
                        // Only the old native interop library has last_rows_affected(); SQLite's changes() is the same.
                        instruction.Operand = text.Replace("last_rows_affected()", "changes()");
                    }
                }
            }

            module.Write(args[2]);
        }
    }
}
