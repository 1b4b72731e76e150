// Stand-in for tsl5, the maker's utility library, which is not available here.
// Only the members that AccesoAvantRestApi calls, each doing its real work; the chat
// notice (Slack) is written to standard error instead of being sent.
using System;
using System.Linq;
using System.Numerics;
using System.Text;

namespace tsl5
{
    public class Enumeraciones
    {
        public enum TipoLog { Información, Inicio, Depuracion, Aviso, Alerta, AvisoDeNivelAlto, Error }
    }

    public class Utilidades
    {
        public static void EnviarNotificacionSlack(string sMensaje, string sUsuario, string sCanal, string sOrigen)
        {
            Console.Error.WriteLine("[Slack {0}] {1}: {2}", sCanal, sOrigen, sMensaje);
        }
    }

    public class crypt
    {
        public static string SHA1(byte[] datos)
        {
            return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(datos ?? new byte[0])).ToLower();
        }
    }
}

namespace tsl5.Extensiones
{
    public static class StringExtensions
    {
        public static string NothingAVacio(this string s)
        {
            return s ?? "";
        }

        public static string Acortar(this string s, int longitud)
        {
            return s == null || s.Length <= longitud ? s : s.Substring(0, longitud);
        }
    }
}

namespace tsl5.Bancos
{
    public class Genericas
    {
        /// <summary>
        /// ISO 13616: the first four characters go to the end, letters become 10..35, and the
        /// number must leave 1 when divided by 97.
        /// </summary>
        public static bool IBANCorrecto(string iban)
        {
            if (string.IsNullOrWhiteSpace(iban)) return false;
            string s = iban.Replace(" ", "").ToUpper();
            if (s.Length < 15 || s.Length > 34 || !s.All(char.IsLetterOrDigit) || !char.IsLetter(s[0]) || !char.IsLetter(s[1])) return false;
            StringBuilder digitos = new StringBuilder();
            foreach (char c in s.Substring(4) + s.Substring(0, 4))
            {
                digitos.Append(char.IsDigit(c) ? (c - '0').ToString() : (c - 'A' + 10).ToString());
            }
            return BigInteger.Parse(digitos.ToString()) % 97 == 1;
        }
    }
}
