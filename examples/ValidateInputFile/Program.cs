/*
 * Checks a staging file for the given return id and reports the outcome through the exit code.
 */
using System;
using InputFileValidator;

// Checks a staging file against Masters.xml: ValidateInputFile.exe <ReturnId> <staging.xml>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: ValidateInputFile.exe <ReturnId> <staging.xml>");
            return 2;
        }
        // A null result means no errors; otherwise it is the error file's name and the exit code
        // is 1.
        string errorFile = ClsValidate.Validate(int.Parse(args[0]), args[1]);
        Console.WriteLine(errorFile == null ? "no errors" : "errors written to examples/out/" + args[0] + "/" + errorFile);
        return errorFile == null ? 0 : 1;
    }
}
