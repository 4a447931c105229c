using System;

namespace FenriVo.Telnet
{
    public class Telnet_Generic : TelnetBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Telnet_Generic"/> class.
        /// </summary>
        /// <param name="Hostname">The hostname.</param>
        /// <param name="Port">The port.</param>
        public Telnet_Generic(string Hostname, int Port)
            : base(Hostname, Port) { }

        /// <summary>
        /// Throws if either prompt is missing; otherwise returns the whole login exchange, since
        /// each reply is appended rather than replacing the last.
        /// </summary>
        public string Login(string Username, string Password)
        {
            string Result = Read();

            if (!Result.TrimEnd().EndsWith(Prompts.Login)) throw new Exception(UserLoginReqd_Err);
            WriteLine(Username);

            Result += Read();

            if (!Result.TrimEnd().EndsWith(Prompts.Password)) throw new Exception(PasswordReqd_Err);
            WriteLine(Password);

            Result += Read();

            return Result;
        }
    }
}
