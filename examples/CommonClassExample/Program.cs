/*
 * Command-line demo of the CommonClass helpers: the first argument picks a helper, the remaining
 * ones are passed to it, and the result is printed. Exit code 0 means success, 1 a failed
 * validation, 2 an unknown or missing command.
 */
using System;
using CommonClass;

// CommonClassExample.exe password
//                        encrypt <text> [passphrase] | decrypt <base64> [passphrase]
//                        validate <value> <rule 1..13> [length]
//                        mail <from> <to> <subject> <body>
class Program
{
    static int Main(string[] args)
    {
        // With no arguments the empty string matches no case, so the usage line is printed.
        switch (args.Length > 0 ? args[0] : "")
        {
            case "password":
                Console.WriteLine(new RandomPassword().GetPassword());
                return 0;
            case "encrypt":
                // A third argument is passed on as the passphrase; decrypt works the same way.
                Console.WriteLine(args.Length > 2 ? EncryptDecrypt.Encrypt(args[1], args[2]) : EncryptDecrypt.Encrypt(args[1]));
                return 0;
            case "decrypt":
                Console.WriteLine(args.Length > 2 ? EncryptDecrypt.Decrypt(args[1], args[2]) : EncryptDecrypt.Decrypt(args[1]));
                return 0;
            case "validate":
                // Length is 0 when not given.
                bool valid = new ClsValidateData().fn_Validate(args[1], int.Parse(args[2]), args.Length > 3 ? int.Parse(args[3]) : 0);
                Console.WriteLine(valid ? "valid" : "invalid");
                return valid ? 0 : 1;
            case "mail":
                SendMail.SendMailMessage(args[1], args[2], null, null, args[3], args[4]);
                Console.WriteLine("sent");
                return 0;
        }
        Console.Error.WriteLine("usage: CommonClassExample.exe password | encrypt <text> [pass] | decrypt <base64> [pass] | validate <value> <rule> [length] | mail <from> <to> <subject> <body>");
        return 2;
    }
}
