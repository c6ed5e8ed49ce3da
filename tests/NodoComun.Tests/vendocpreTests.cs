/*
 * Runs the vendocpre web panel in-process and checks what it writes to the response. Each test
 * builds an HttpContext around a query string and calls ProcessRequest. With no _EventName the
 * response is the HTML page; with one it is a JSON answer holding gxValues, gxProps and
 * gxMessages, which the tests match as substrings. Saving writes vendocpre.xml beside the test
 * binaries, and several tests assert that file stays absent, so the saving test deletes it in a
 * finally block.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Programs;
using Xunit;

namespace NodoComun.Tests
{
   public class vendocpreTests
   {
      /// <summary>
      /// Resolved from the run's base directory, so every test in the class checks the same file.
      /// </summary>
      static readonly string ArchivoPreferencias = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "vendocpre.xml") ;

      /// <summary>
      /// Uses a fresh panel instance per call, so nothing carries over between calls except what
      /// the panel persists, such as the preferences file. The query string is where ProcessRequest
      /// reads _EventName and field values, so an empty query yields the page.
      /// </summary>
      static string Run( string query )
      {
         StringWriter writer = new StringWriter( ) ;
         HttpContext context = new HttpContext( new HttpRequest( "", "http://127.0.0.1/vendocpre.aspx", query), new HttpResponse( writer)) ;
         new vendocpre( ).ProcessRequest( context) ;
         // Output is buffered in the response; flushing moves it into the writer before it is
         // read.
         context.Response.Flush( ) ;
         return writer.ToString( ) ;
      }

      /// <summary>
      /// Builds one gxProps entry with the same property names and order the JSON answer uses, such
      /// as {"ctrl":"vCOMANDO","prop":"Visible","value":1}, so it can be found verbatim. The type
      /// of value matters: 1 serializes unquoted and "1" would be quoted.
      /// </summary>
      static string Prop( string ctrl, string prop, object value )
      {
         return new JavaScriptSerializer( ).Serialize( new { ctrl, prop, value }) ;
      }

      /// <summary>
      /// Only the first section's table is expected without display:none, and only its button
      /// carries class TabActual.
      /// </summary>
      [Fact]
      public void PageShowsItsControlsOnTheFirstSection( )
      {
         string page = Run( "") ;
         foreach ( string id in new[] { "BUTTONREMITENTE", "BUTTONDESTINATARIO", "BUTTONCORREO", "BUTTONPREFERENCIAS", "BUTTONCUMPLE", "BUTTONEVALUACIONES",
            "vMETODOENVIO", "TBCOMANDO", "vCOMANDO", "vSERVIDORSMTP", "vPUERTOSMTP", "vSERVIDORREQAUT", "vSSL_TLS", "vSERVIDORUSUARIO", "vSERVIDORCONTRASENIA",
            "vRECORDARCONTRASENIA", "vNOMBREREMITENTE", "vCORREOREMITENTE", "vNOMBREADMINIS", "vCORREOADMINIS", "vMODOPRUEBA", "vCORREOPRUEBAS", "vASUNTOMSG",
            "vCUERPOMSG", "vCUERPOMSGADM", "vESPERARSEG", "vMANTHISTORIAMESES", "vASUNTOMSGCUMPLE", "vCUERPOMSGCUMPLE", "vNOTIFICACIONESEVALUACIONES",
            "CUERPOEVALUADOR", "vCUERPOMSGEVLDR", "CUERPOEVALUADOS", "vCUERPOMSGEVLDO", "vTABACTUAL", "vCUERPOAUX", "vPALCLAVES" } )
         {
            Assert.Contains( "id=\"" + id + "\"", page) ;
         }
         Assert.Contains( "<table id=\"TABLEREMITENTE\">", page) ;
         foreach ( string table in new[] { "TABLEDESTINATARIO", "TABLECORREO", "TABLEPREFERENCIAS", "TABLECUMPLE", "TABLEEVALUACIONES" } )
         {
            Assert.Contains( "<table id=\"" + table + "\" style=\"display:none\">", page) ;
         }
         Assert.Contains( "id=\"BUTTONREMITENTE\" value=\"Remitente\" class=\"TabActual\"", page) ;
      }

      [Fact]
      public void RefreshShowsTheCommandForTheCommandMethodOnly( )
      {
         // Besides visibility, this checks that checkbox values come back as numbers, and that
         // vRECORDARCONTRASENIA, absent from the query, comes back as 0 directly after vSSL_TLS.
         string command = Run( "_EventName=REFRESH&vMETODOENVIO=CMD&vSSL_TLS=1") ;
         Assert.Contains( Prop( "vCOMANDO", "Visible", 1), command) ;
         Assert.Contains( "\"vSSL_TLS\":1,\"vRECORDARCONTRASENIA\":0", command) ;
         Assert.Contains( Prop( "vCOMANDO", "Visible", 0), Run( "_EventName=REFRESH&vMETODOENVIO=SMTP")) ;
      }

      [Fact]
      public void AnEventThatTheMetadataLacksRunsNothing( )
      {
         // Exact equality confirms that only the error body was written. The file check confirms
         // that no save ran, even though a server value was sent.
         Assert.Equal( "{\"error\":\"Evento desconocido: E197H2\"}", Run( "_EventName=E197H2&vSERVIDORSMTP=smtp.ejemplo.uy")) ;
         Assert.False( File.Exists( ArchivoPreferencias)) ;
      }

      [Fact]
      public void EachSectionShowsItsTableAndMarksItsButton( )
      {
         // The three arrays are parallel by index, and vTABACTUAL is expected to be index plus
         // one. For example, 'CORREO' at index 2 gives 3.
         string[] events = { "'REMITENTE'", "'DESTINATARIO'", "'CORREO'", "'PREFERENCIAS'", "'CUMPLEANIOS'", "'EVALUACIONES'" } ;
         string[] tables = { "TABLEREMITENTE", "TABLEDESTINATARIO", "TABLECORREO", "TABLEPREFERENCIAS", "TABLECUMPLE", "TABLEEVALUACIONES" } ;
         string[] buttons = { "BUTTONREMITENTE", "BUTTONDESTINATARIO", "BUTTONCORREO", "BUTTONPREFERENCIAS", "BUTTONCUMPLE", "BUTTONEVALUACIONES" } ;
         for ( int tab = 0 ; tab < events.Length ; tab++ )
         {
            string answer = Run( "_EventName=" + events[tab]) ;
            Assert.Contains( "\"vTABACTUAL\":" + (tab + 1), answer) ;
            // All six tables and buttons are checked in every answer. For 'CORREO', TABLECORREO is
            // Visible 1 and the other five are 0.
            for ( int other = 0 ; other < events.Length ; other++ )
            {
               Assert.Contains( Prop( tables[other], "Visible", (other == tab) ? 1 : 0), answer) ;
               Assert.Contains( Prop( buttons[other], "Class", (other == tab) ? "TabActual" : "Tab"), answer) ;
            }
         }
         // Flag 0 is expected to hide both the evaluator and the evaluated body controls, and flag
         // 1 to show both.
         foreach ( int flag in new[] { 0, 1 } )
         {
            string answer = Run( "_EventName='EVALUACIONES'&vNOTIFICACIONESEVALUACIONES=" + flag) ;
            Assert.Contains( Prop( "CUERPOEVALUADOR", "Visible", flag), answer) ;
            Assert.Contains( Prop( "vCUERPOMSGEVLDO", "Visible", flag), answer) ;
         }
      }

      [Fact]
      public void ChoosingTheMethodShowsOrHidesTheCommandAndItsLabel( )
      {
         foreach ( string method in new[] { "SMTP", "CMD" } )
         {
            string answer = Run( "_EventName=VMETODOENVIO.CLICK&vMETODOENVIO=" + method) ;
            Assert.Contains( Prop( "vCOMANDO", "Visible", (method == "CMD") ? 1 : 0), answer) ;
            Assert.Contains( Prop( "TBCOMANDO", "Visible", (method == "CMD") ? 1 : 0), answer) ;
         }
      }

      [Fact]
      public void SavedPreferencesShowOnTheNextPageLoad( )
      {
         // The finally block removes the file even when an assertion fails, so tests expecting it
         // absent are unaffected.
         try
         {
            Assert.Contains( "\"gxMessages\":[\"Las preferencias fueron guardadas.\"]",
               Run( "_EventName=ENTER&vSERVIDORSMTP=smtp.ejemplo.uy&vPUERTOSMTP=587&vSSL_TLS=1&vMETODOENVIO=CMD&vCOMANDO=enviar&vCUERPOMSGEVLDO=Hola+%26+chau&vSERVIDORCONTRASENIA=secreta&vRECORDARCONTRASENIA=1")) ;
            string page = Run( "") ;
            Assert.Contains( "id=\"vSERVIDORSMTP\" name=\"vSERVIDORSMTP\" value=\"smtp.ejemplo.uy\"", page) ;
            Assert.Contains( "id=\"vPUERTOSMTP\" name=\"vPUERTOSMTP\" value=\"587\"", page) ;
            Assert.Contains( "id=\"vSSL_TLS\" name=\"vSSL_TLS\" value=\"1\" checked", page) ;
            // vMODOPRUEBA was not sent, so it is expected unchecked: the match ends right after
            // value="1", ruling out a checked attribute.
            Assert.Contains( "id=\"vMODOPRUEBA\" name=\"vMODOPRUEBA\" value=\"1\">", page) ;
            Assert.Contains( "<option value=\"CMD\" selected>", page) ;
            Assert.Contains( "id=\"vCOMANDO\" name=\"vCOMANDO\" value=\"enviar\"", page) ;
            // The query's %26 arrives as &, which must come back HTML-escaped inside the textarea.
            Assert.Contains( "id=\"vCUERPOMSGEVLDO\" name=\"vCUERPOMSGEVLDO\">Hola &amp; chau</textarea>", page) ;
            Assert.DoesNotContain( "secreta", page) ;
            // No password is sent but remember is on, so the stored password is expected to
            // survive.
            Run( "_EventName=ENTER&vRECORDARCONTRASENIA=1") ;
            Assert.Contains( "secreta", File.ReadAllText( ArchivoPreferencias)) ;
            // The password is sent without the remember flag, so it is expected to be dropped from
            // the file.
            Run( "_EventName=ENTER&vSERVIDORCONTRASENIA=secreta") ;
            Assert.DoesNotContain( "secreta", File.ReadAllText( ArchivoPreferencias)) ;
         }
         finally
         {
            File.Delete( ArchivoPreferencias) ;
         }
      }

      [Fact]
      public void RestoringABodyAnswersItsDefault( )
      {
         // Each restore event is expected to return its default body in gxValues without saving
         // anything.
         Assert.Contains( "\"vCUERPOMSG\":\"Estimado/a [FUNCIONARIO]:", Run( "_EventName='RESTABLECEF'")) ;
         Assert.Contains( "\"vCUERPOMSGADM\":\"Estimado/a [ADMINISTRADOR]:", Run( "_EventName='RESTABLECEA'")) ;
         Assert.Contains( "\"vCUERPOMSGCUMPLE\":\"¡Feliz cumpleaños, [FUNCIONARIO]!", Run( "_EventName='RESTABLECEC'")) ;
         Assert.False( File.Exists( ArchivoPreferencias)) ;
      }

      [Fact]
      public void KeywordHelpListsTheKeywordsOfEachBody( )
      {
         // The trailing quote and bracket anchor each keyword list as the end of the last message.
         Assert.Contains( ": [FUNCIONARIO], [DOCUMENTO], [VENCIMIENTO]\"]", Run( "_EventName='AYUDACUERPOF'")) ;
         Assert.Contains( ": [ADMINISTRADOR], [DOCUMENTOS]\"]", Run( "_EventName='AYUDACUERPOA'")) ;
         Assert.Contains( ": [FUNCIONARIO], [REMITENTE]\"]", Run( "_EventName='AYUDACUERPOC'")) ;
      }
   }
}
