using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Resources;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Transactions;
using tsl5;
using AccesoAvantRestApi.clasesComunesPol;


namespace AccesoAvantRestApi
{
  /// <summary>
  /// Métdos de Acceso al Web Services de Avant
  /// ----------------------------------------- 
  /// Referencias: 
  ///  - Manual Api Gestión Colaborativa 3.8.15:  https://assist-api-qa.autoiberica.eu/api/v2/Documentation/ApiGestionColaborativa
  ///  - Guía de integración:                     https://assist-api-qa.autoiberica.eu/api/v2/Help/ResourceModel?modelName=Guinformaestionform
  /// </summary>
  public partial class AccesoAvantRest
  {
    private static string tokenAPI => UtilidadesAPI.tokenAPI;

    /// <summary>
    /// Solicita los documentos de la póliza asociada al webservice Avant según un número de póliza ESPECÍFICO
    /// </summary>
    /// <param name="polizaExtendida"></param>
    /// <param name="info"></param>
    /// <param name="exito"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public static async Task<List<Documento>> SolicitarDocumentosDeLaAseguradoraPorNumeroDePolizaAsync(dynamic polizaExtendida, String info, Boolean exito)
    {
      bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", Enumeraciones.TipoLog.AvisoDeNivelAlto, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.SolicitarDocumentosDeLaAseguradoraPorNumeroDePoliza()`.");

      var resultado = new List<Documento>();

      try
      {
        // The parameter is passed by value, so this assignment never reaches the caller.
        exito = false;

        foreach (dynamic policyApp in polizaExtendida.policyApplications)
        {
          if (policyApp.issuedDocuments != null)
          {
            // Round-trips the dynamic issuedDocuments through JSON to get typed IssuedDocument
            // objects. A policy application with null issuedDocuments is skipped.
            string jsonDocumentos = JsonConvert.SerializeObject(policyApp.issuedDocuments);
            List<clasesComunesPol.IssuedDocument> documentosPoliza = JsonConvert.DeserializeObject<List<clasesComunesPol.IssuedDocument>>(jsonDocumentos);

            foreach (clasesComunesPol.IssuedDocument documento in documentosPoliza)
            {
              //DOCUMENTO URL
              Documento docu = await descargarDocumentos(documento.url, documento.name);
              // Copies each downloaded document into a new instance. The first failed download
              // aborts the whole loop, and documents already downloaded are not returned.
              resultado.Add(new Documento()
              {
                nombre = docu.nombre,
                tipo = docu.tipo,
                contenido = docu.contenido
              });
            }


          }
        }

      }
      catch (Exception ex)
      {
        // Wraps every failure, including those already wrapped by descargarDocumentos, so the
        // message carries both prefixes.
        throw new Exception("Fallo al solicitar documentos por numero de poliza: " + ex.Message, ex);
      }
      return resultado;
    }

    public class Documento
    {
      public string nombre;
      public string tipo;
      public byte[] contenido;
    }

    /// <summary>
    /// Descarga documentos personalizado de Avant accesible a través de una url
    /// </summary>
    /// <param name="url"></param>
    /// <param name="nombreArchivo"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public static async Task<Documento> descargarDocumentos(string url, string nombreArchivo)
    {
      Documento datosFichero = new Documento();

      // Sends the token that UtilidadesAPI.EstableceToken set as a bearer token. The download is
      // synchronous despite the async signature.
      var request = (HttpWebRequest)WebRequest.Create(url);
      request.Method = "GET";
      request.ContentType = "application/pdf";
      request.Headers.Add("Authorization", "Bearer " + tokenAPI);

      try
      {
        using var response = request.GetResponse();
        var strReader = response.GetResponseStream();

        byte[] bytes;
        using (var ms = new MemoryStream())
        {
          strReader.CopyTo(ms);
          bytes = ms.ToArray();
        }

        datosFichero.nombre = nombreArchivo;
        // The type is the file name's extension including the dot, for example ".pdf". It is empty
        // when the name has no extension.
        datosFichero.tipo = Path.GetExtension(nombreArchivo);
        datosFichero.contenido = bytes;

      }
      catch (Exception ex)
      {
        throw new Exception("Fallo al descargar documentos: " + ex.Message, ex);
      }

      return datosFichero;

    }

    /// <summary>
    /// Apaña el número de póliza
    /// </summary>
    /// <param name="compania"></param>
    /// <param name="ramo"></param>
    /// <param name="numPoliza"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public static string ApañarNúmeroPóliza(bdGestionSeltefen.companias compania, bdGestionSeltefen.ramos ramo, string numPoliza)
    {
      try
      {
        numPoliza = numPoliza.Trim();

        //--> VALLE HERMOSO - 0013: el número de poliza es de 11 cifras

        if (compania.Codigo == "0013"
          && numPoliza.Length != 11)
        {
          // Keeps the last 11 characters, then left-pads with '0' to 11. Example: "123456789012"
          // becomes "23456789012", and "12345" becomes "00000012345".
          numPoliza = Right(numPoliza, 11).PadLeft(11, '0');
        }

        //--> AXA - 0008: si hay un guion, eliminar
        if (compania.Codigo == "0008"
          && numPoliza.Contains("-"))
        {
          numPoliza = numPoliza.Replace("-", "");
        }

        //--> SANITAS: para ramos 1 y 1-2, si la póliza no empieza a 0, hay que añadírselo
        if (compania.Codigo == "0021"
          && !numPoliza.StartsWith("0")
          && (ramo.Codigo == "1-2" || ramo.Codigo == "1"))
        {
          numPoliza = "0" + numPoliza;
        }

      }
      catch (Exception ex)
      {
        throw new Exception("Fallo al apañar el número de poliza: " + ex.Message, ex);
      }
      // Every result is trimmed and upper-cased. The company rules above are checked against the
      // trimmed input.
      return numPoliza.Trim().ToUpper();
    }

    /// <summary>
    /// Returns the rightmost Length characters. Returns "" for a null string or zero length, and
    /// the whole string when Length is at least its length. A negative Length makes Substring
    /// throw.
    /// </summary>
    public static string Right(string str, int Length)
    {
      if (Length == 0 || str == null)
        return "";
      int TotalLength = str.Length;
      if (Length >= TotalLength)
        return str;
      return str.Substring(TotalLength - Length, Length);
    }


  }
}
