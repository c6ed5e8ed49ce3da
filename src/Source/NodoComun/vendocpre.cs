/*
 * Renders and handles a settings page for email notifications: the sending server, recipients,
 * message templates, timing, and birthday and evaluation messages, each shown on one of six tabs.
 * webExecute first runs E127H2, which loads saved values from vendocpre.xml into the AV fields and
 * opens tab 1. It then runs Refresh and writes the HTML from those fields through the Campo,
 * Control, Boton and Oculto helpers. Client events declared in InitializeDynEvents reach the E
 * handlers, which change the AV fields and the *_Visible flags that the page output reads. S112 is
 * the shared step that turns AV35TabActual into table visibility and tab button styles, and E197H2
 * writes the fields named in Preferencias back to the XML file.
 */
namespace GeneXus.Programs {
    using System;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.SessionState;
    using System.Resources;
    using System.Xml.Linq;
    using GeneXus.Application;
    using GeneXus.Cache;
    using GeneXus.Data;
    using GeneXus.Http;
    using GeneXus.Http.Client;
    using GeneXus.Procedure;
    using GeneXus.Utils;
    using GeneXus.Web.Security;

    public partial class vendocpre : GXDataArea, System.Web.SessionState.IRequiresSessionState {

       /// <summary>
       /// Registers, for each client event, which handler method runs and which values travel each
       /// way: iparms are the fields sent with the event, and oparms are the fields and control
       /// properties sent back. Each event takes two calls. The second string starts with a comma
       /// and ends with the brace the first one leaves open, so the pair only forms one object when
       /// kept together and in this order. Handler names are plain strings, so renaming a method
       /// such as E247H2 means editing its entry here as well.
       /// </summary>
       public override void InitializeDynEvents( )
       {
         // The five single-digit checkbox flags (AV27, AV37, AV25, AV17, AV41) appear in both
         // lists of every event registered here, so their values go out and come back on each
         // round trip whatever the event does.
         setEventMetadata("REFRESH","{handler:'Refresh',iparms:[{av:'cmbavMetodoenvio'},{av:'AV38metodoEnvio',fld:'vMETODOENVIO',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("REFRESH",",oparms:[{av:'edtavComando_Visible',ctrl:'vCOMANDO',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         // Changing the select box fires this event. Its output adds lblTbcomando_Visible, which
         // Refresh alone does not set, because E247H2 copies the box visibility onto the label.
         setEventMetadata("VMETODOENVIO.CLICK","{handler:'E247H2',iparms:[{av:'cmbavMetodoenvio'},{av:'AV38metodoEnvio',fld:'vMETODOENVIO',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("VMETODOENVIO.CLICK",",oparms:[{av:'edtavComando_Visible',ctrl:'vCOMANDO',prop:'Visible'},{av:'lblTbcomando_Visible',ctrl:'TBCOMANDO',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         // The tab events share one shape: the input is the current tab number, and the output is
         // the Class and Backcolor of all six tab buttons plus the Visible flag of all six tables,
         // which matches what S112 assigns.
         setEventMetadata("'REMITENTE'","{handler:'E137H2',iparms:[{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'REMITENTE'",",oparms:[{ctrl:'BUTTONREMITENTE',prop:'Class'},{ctrl:'BUTTONREMITENTE',prop:'Backcolor'},{ctrl:'BUTTONDESTINATARIO',prop:'Class'},{ctrl:'BUTTONDESTINATARIO',prop:'Backcolor'},{ctrl:'BUTTONCORREO',prop:'Class'},{ctrl:'BUTTONCORREO',prop:'Backcolor'},{ctrl:'BUTTONPREFERENCIAS',prop:'Class'},{ctrl:'BUTTONPREFERENCIAS',prop:'Backcolor'},{ctrl:'BUTTONCUMPLE',prop:'Class'},{ctrl:'BUTTONCUMPLE',prop:'Backcolor'},{ctrl:'BUTTONEVALUACIONES',prop:'Class'},{ctrl:'BUTTONEVALUACIONES',prop:'Backcolor'},{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'tblTableremitente_Visible',ctrl:'TABLEREMITENTE',prop:'Visible'},{av:'tblTabledestinatario_Visible',ctrl:'TABLEDESTINATARIO',prop:'Visible'},{av:'tblTablecorreo_Visible',ctrl:'TABLECORREO',prop:'Visible'},{av:'tblTablepreferencias_Visible',ctrl:'TABLEPREFERENCIAS',prop:'Visible'},{av:'tblTablecumple_Visible',ctrl:'TABLECUMPLE',prop:'Visible'},{av:'tblTableevaluaciones_Visible',ctrl:'TABLEEVALUACIONES',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'DESTINATARIO'","{handler:'E147H2',iparms:[{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'DESTINATARIO'",",oparms:[{ctrl:'BUTTONREMITENTE',prop:'Class'},{ctrl:'BUTTONREMITENTE',prop:'Backcolor'},{ctrl:'BUTTONDESTINATARIO',prop:'Class'},{ctrl:'BUTTONDESTINATARIO',prop:'Backcolor'},{ctrl:'BUTTONCORREO',prop:'Class'},{ctrl:'BUTTONCORREO',prop:'Backcolor'},{ctrl:'BUTTONPREFERENCIAS',prop:'Class'},{ctrl:'BUTTONPREFERENCIAS',prop:'Backcolor'},{ctrl:'BUTTONCUMPLE',prop:'Class'},{ctrl:'BUTTONCUMPLE',prop:'Backcolor'},{ctrl:'BUTTONEVALUACIONES',prop:'Class'},{ctrl:'BUTTONEVALUACIONES',prop:'Backcolor'},{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'tblTableremitente_Visible',ctrl:'TABLEREMITENTE',prop:'Visible'},{av:'tblTabledestinatario_Visible',ctrl:'TABLEDESTINATARIO',prop:'Visible'},{av:'tblTablecorreo_Visible',ctrl:'TABLECORREO',prop:'Visible'},{av:'tblTablepreferencias_Visible',ctrl:'TABLEPREFERENCIAS',prop:'Visible'},{av:'tblTablecumple_Visible',ctrl:'TABLECUMPLE',prop:'Visible'},{av:'tblTableevaluaciones_Visible',ctrl:'TABLEEVALUACIONES',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'CORREO'","{handler:'E157H2',iparms:[{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'CORREO'",",oparms:[{ctrl:'BUTTONREMITENTE',prop:'Class'},{ctrl:'BUTTONREMITENTE',prop:'Backcolor'},{ctrl:'BUTTONDESTINATARIO',prop:'Class'},{ctrl:'BUTTONDESTINATARIO',prop:'Backcolor'},{ctrl:'BUTTONCORREO',prop:'Class'},{ctrl:'BUTTONCORREO',prop:'Backcolor'},{ctrl:'BUTTONPREFERENCIAS',prop:'Class'},{ctrl:'BUTTONPREFERENCIAS',prop:'Backcolor'},{ctrl:'BUTTONCUMPLE',prop:'Class'},{ctrl:'BUTTONCUMPLE',prop:'Backcolor'},{ctrl:'BUTTONEVALUACIONES',prop:'Class'},{ctrl:'BUTTONEVALUACIONES',prop:'Backcolor'},{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'tblTableremitente_Visible',ctrl:'TABLEREMITENTE',prop:'Visible'},{av:'tblTabledestinatario_Visible',ctrl:'TABLEDESTINATARIO',prop:'Visible'},{av:'tblTablecorreo_Visible',ctrl:'TABLECORREO',prop:'Visible'},{av:'tblTablepreferencias_Visible',ctrl:'TABLEPREFERENCIAS',prop:'Visible'},{av:'tblTablecumple_Visible',ctrl:'TABLECUMPLE',prop:'Visible'},{av:'tblTableevaluaciones_Visible',ctrl:'TABLEEVALUACIONES',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'CUMPLEANIOS'","{handler:'E167H2',iparms:[{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'CUMPLEANIOS'",",oparms:[{ctrl:'BUTTONREMITENTE',prop:'Class'},{ctrl:'BUTTONREMITENTE',prop:'Backcolor'},{ctrl:'BUTTONDESTINATARIO',prop:'Class'},{ctrl:'BUTTONDESTINATARIO',prop:'Backcolor'},{ctrl:'BUTTONCORREO',prop:'Class'},{ctrl:'BUTTONCORREO',prop:'Backcolor'},{ctrl:'BUTTONPREFERENCIAS',prop:'Class'},{ctrl:'BUTTONPREFERENCIAS',prop:'Backcolor'},{ctrl:'BUTTONCUMPLE',prop:'Class'},{ctrl:'BUTTONCUMPLE',prop:'Backcolor'},{ctrl:'BUTTONEVALUACIONES',prop:'Class'},{ctrl:'BUTTONEVALUACIONES',prop:'Backcolor'},{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'tblTableremitente_Visible',ctrl:'TABLEREMITENTE',prop:'Visible'},{av:'tblTabledestinatario_Visible',ctrl:'TABLEDESTINATARIO',prop:'Visible'},{av:'tblTablecorreo_Visible',ctrl:'TABLECORREO',prop:'Visible'},{av:'tblTablepreferencias_Visible',ctrl:'TABLEPREFERENCIAS',prop:'Visible'},{av:'tblTablecumple_Visible',ctrl:'TABLECUMPLE',prop:'Visible'},{av:'tblTableevaluaciones_Visible',ctrl:'TABLEEVALUACIONES',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         // Unlike the other tabs, the evaluations event also returns the visibility of the two
         // evaluation message labels and boxes, which E177H2 sets from
         // AV41NotificacionesEvaluaciones.
         setEventMetadata("'EVALUACIONES'","{handler:'E177H2',iparms:[{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'EVALUACIONES'",",oparms:[{av:'lblCuerpoevaluador_Visible',ctrl:'CUERPOEVALUADOR',prop:'Visible'},{av:'edtavCuerpomsgevldr_Visible',ctrl:'vCUERPOMSGEVLDR',prop:'Visible'},{av:'lblCuerpoevaluados_Visible',ctrl:'CUERPOEVALUADOS',prop:'Visible'},{av:'edtavCuerpomsgevldo_Visible',ctrl:'vCUERPOMSGEVLDO',prop:'Visible'},{ctrl:'BUTTONREMITENTE',prop:'Class'},{ctrl:'BUTTONREMITENTE',prop:'Backcolor'},{ctrl:'BUTTONDESTINATARIO',prop:'Class'},{ctrl:'BUTTONDESTINATARIO',prop:'Backcolor'},{ctrl:'BUTTONCORREO',prop:'Class'},{ctrl:'BUTTONCORREO',prop:'Backcolor'},{ctrl:'BUTTONPREFERENCIAS',prop:'Class'},{ctrl:'BUTTONPREFERENCIAS',prop:'Backcolor'},{ctrl:'BUTTONEVALUACIONES',prop:'Class'},{ctrl:'BUTTONEVALUACIONES',prop:'Backcolor'},{ctrl:'BUTTONCUMPLE',prop:'Class'},{ctrl:'BUTTONCUMPLE',prop:'Backcolor'},{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'tblTableremitente_Visible',ctrl:'TABLEREMITENTE',prop:'Visible'},{av:'tblTabledestinatario_Visible',ctrl:'TABLEDESTINATARIO',prop:'Visible'},{av:'tblTablecorreo_Visible',ctrl:'TABLECORREO',prop:'Visible'},{av:'tblTablepreferencias_Visible',ctrl:'TABLEPREFERENCIAS',prop:'Visible'},{av:'tblTablecumple_Visible',ctrl:'TABLECUMPLE',prop:'Visible'},{av:'tblTableevaluaciones_Visible',ctrl:'TABLEEVALUACIONES',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'PREFERENCIAS'","{handler:'E187H2',iparms:[{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'PREFERENCIAS'",",oparms:[{ctrl:'BUTTONREMITENTE',prop:'Class'},{ctrl:'BUTTONREMITENTE',prop:'Backcolor'},{ctrl:'BUTTONDESTINATARIO',prop:'Class'},{ctrl:'BUTTONDESTINATARIO',prop:'Backcolor'},{ctrl:'BUTTONCORREO',prop:'Class'},{ctrl:'BUTTONCORREO',prop:'Backcolor'},{ctrl:'BUTTONPREFERENCIAS',prop:'Class'},{ctrl:'BUTTONPREFERENCIAS',prop:'Backcolor'},{ctrl:'BUTTONEVALUACIONES',prop:'Class'},{ctrl:'BUTTONEVALUACIONES',prop:'Backcolor'},{ctrl:'BUTTONCUMPLE',prop:'Class'},{ctrl:'BUTTONCUMPLE',prop:'Backcolor'},{av:'AV35TabActual',fld:'vTABACTUAL',pic:'9'},{av:'tblTableremitente_Visible',ctrl:'TABLEREMITENTE',prop:'Visible'},{av:'tblTabledestinatario_Visible',ctrl:'TABLEDESTINATARIO',prop:'Visible'},{av:'tblTablecorreo_Visible',ctrl:'TABLECORREO',prop:'Visible'},{av:'tblTablepreferencias_Visible',ctrl:'TABLEPREFERENCIAS',prop:'Visible'},{av:'tblTablecumple_Visible',ctrl:'TABLECUMPLE',prop:'Visible'},{av:'tblTableevaluaciones_Visible',ctrl:'TABLEEVALUACIONES',prop:'Visible'},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         // Enter sends every editable field, the select box and the two hidden auxiliary values,
         // so E197H2 works with the values currently in the form. The output list echoes the
         // settings fields but includes neither the command nor any of the five message bodies.
         setEventMetadata("ENTER","{handler:'E197H2',iparms:[{av:'AV28ServidorSMTP',fld:'vSERVIDORSMTP',pic:''},{av:'AV29ServidorUsuario',fld:'vSERVIDORUSUARIO',pic:''},{av:'AV26ServidorContrasenia',fld:'vSERVIDORCONTRASENIA',pic:''},{av:'AV19NombreRemitente',fld:'vNOMBREREMITENTE',pic:''},{av:'AV8CorreoRemitente',fld:'vCORREOREMITENTE',pic:''},{av:'AV7CorreoPruebas',fld:'vCORREOPRUEBAS',pic:''},{av:'cmbavMetodoenvio'},{av:'AV38metodoEnvio',fld:'vMETODOENVIO',pic:''},{av:'AV39comando',fld:'vCOMANDO',pic:''},{av:'AV5AsuntoMsg',fld:'vASUNTOMSG',pic:''},{av:'AV33AsuntoMsgCumple',fld:'vASUNTOMSGCUMPLE',pic:''},{av:'AV10CuerpoMsg',fld:'vCUERPOMSG',pic:''},{av:'AV11CuerpoMsgAdm',fld:'vCUERPOMSGADM',pic:''},{av:'AV34CuerpoMsgCumple',fld:'vCUERPOMSGCUMPLE',pic:''},{av:'AV36PuertoSMTP',fld:'vPUERTOSMTP',pic:'ZZZ9'},{av:'AV12EsperarSeg',fld:'vESPERARSEG',pic:'Z9'},{av:'AV18NombreAdminis',fld:'vNOMBREADMINIS',pic:''},{av:'AV6CorreoAdminis',fld:'vCORREOADMINIS',pic:''},{av:'AV16MantHistoriaMeses',fld:'vMANTHISTORIAMESES',pic:'Z9'},{av:'AV42CuerpoMsgEvldr',fld:'vCUERPOMSGEVLDR',pic:''},{av:'AV43CuerpoMsgEvldo',fld:'vCUERPOMSGEVLDO',pic:''},{av:'AV9CuerpoAux',fld:'vCUERPOAUX',pic:''},{av:'AV21palClaves',fld:'vPALCLAVES',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("ENTER",",oparms:[{av:'AV28ServidorSMTP',fld:'vSERVIDORSMTP',pic:''},{av:'AV29ServidorUsuario',fld:'vSERVIDORUSUARIO',pic:''},{av:'AV26ServidorContrasenia',fld:'vSERVIDORCONTRASENIA',pic:''},{av:'AV36PuertoSMTP',fld:'vPUERTOSMTP',pic:'ZZZ9'},{av:'AV19NombreRemitente',fld:'vNOMBREREMITENTE',pic:''},{av:'AV8CorreoRemitente',fld:'vCORREOREMITENTE',pic:''},{av:'AV12EsperarSeg',fld:'vESPERARSEG',pic:'Z9'},{av:'cmbavMetodoenvio'},{av:'AV38metodoEnvio',fld:'vMETODOENVIO',pic:''},{av:'AV18NombreAdminis',fld:'vNOMBREADMINIS',pic:''},{av:'AV6CorreoAdminis',fld:'vCORREOADMINIS',pic:''},{av:'AV5AsuntoMsg',fld:'vASUNTOMSG',pic:''},{av:'AV7CorreoPruebas',fld:'vCORREOPRUEBAS',pic:''},{av:'AV16MantHistoriaMeses',fld:'vMANTHISTORIAMESES',pic:'Z9'},{av:'AV33AsuntoMsgCumple',fld:'vASUNTOMSGCUMPLE',pic:''},{av:'AV21palClaves',fld:'vPALCLAVES',pic:''},{av:'AV9CuerpoAux',fld:'vCUERPOAUX',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         // Each Restablece event returns only the one body field its handler overwrites with a
         // default constant, plus the shared flags.
         setEventMetadata("'RESTABLECEA'","{handler:'E207H2',iparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'RESTABLECEA'",",oparms:[{av:'AV11CuerpoMsgAdm',fld:'vCUERPOMSGADM',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'RESTABLECEF'","{handler:'E217H2',iparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'RESTABLECEF'",",oparms:[{av:'AV10CuerpoMsg',fld:'vCUERPOMSG',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'RESTABLECEC'","{handler:'E227H2',iparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'RESTABLECEC'",",oparms:[{av:'AV34CuerpoMsgCumple',fld:'vCUERPOMSGCUMPLE',pic:''},{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         // The three help events return nothing beyond the shared flags; their result reaches the
         // user as a message queued in S122.
         setEventMetadata("'AYUDACUERPOF'","{handler:'E267H1',iparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'AYUDACUERPOF'",",oparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'AYUDACUERPOA'","{handler:'E277H1',iparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'AYUDACUERPOA'",",oparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
         setEventMetadata("'AYUDACUERPOC'","{handler:'E257H1',iparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]");
         setEventMetadata("'AYUDACUERPOC'",",oparms:[{av:'AV27ServidorReqAut',fld:'vSERVIDORREQAUT',pic:'9'},{av:'AV37SSL_TLS',fld:'vSSL_TLS',pic:'9'},{av:'AV25RecordarContrasenia',fld:'vRECORDARCONTRASENIA',pic:'9'},{av:'AV17ModoPrueba',fld:'vMODOPRUEBA',pic:'9'},{av:'AV41NotificacionesEvaluaciones',fld:'vNOTIFICACIONESEVALUACIONES',pic:'9'}]}");
      }

      /// <summary>
      /// Page entry point. E127H2 must run before Refresh and before the HTML is built, because
      /// every value and visibility written below is read from fields that these two steps fill.
      /// </summary>
      protected override void webExecute( )
      {
         E127H2( ) ;
         Refresh( ) ;
         // Builds the whole page in one expression. The method select marks CMD as selected only
         // when AV38metodoEnvio is exactly "CMD"; any other value, including null from a missing
         // setting, leaves the browser on the first option, SMTP. The password box is always
         // rendered empty, so a stored password is never sent to the page, and E197H2 relies on
         // this when an empty field arrives. The three hidden inputs carry the current tab and two
         // auxiliary values back with the form.
         context.Response.Write( "<title>Preferencias de notificaciones</title><style>.TabActual{color:#fff}td{vertical-align:top}</style>"
            + "<body><form onsubmit=\"return false\"><h1>Preferencias de las notificaciones por correo</h1><p>"
            + Boton( "BUTTONREMITENTE", "'REMITENTE'", "Remitente") + Boton( "BUTTONDESTINATARIO", "'DESTINATARIO'", "Destinatario")
            + Boton( "BUTTONCORREO", "'CORREO'", "Correo") + Boton( "BUTTONPREFERENCIAS", "'PREFERENCIAS'", "Preferencias")
            + Boton( "BUTTONCUMPLE", "'CUMPLEANIOS'", "Cumpleaños") + Boton( "BUTTONEVALUACIONES", "'EVALUACIONES'", "Evaluaciones")
            + "</p><table id=\"TABLEREMITENTE\"" + Oculto( tblTableremitente_Visible) + "><tr><td><label for=\"vMETODOENVIO\">Método de envío</label></td><td>"
            + "<select id=\"vMETODOENVIO\" name=\"vMETODOENVIO\" onchange=\"gx.evt('VMETODOENVIO.CLICK')\"><option value=\"SMTP\">SMTP</option>"
            + "<option value=\"CMD\"" + ((AV38metodoEnvio=="CMD") ? " selected" : "") + ">Comando (programa externo)</option></select></td></tr>"
            + Campo( "Comando de envío", "vCOMANDO", AV39comando, "text", "TBCOMANDO", lblTbcomando_Visible, edtavComando_Visible)
            + Campo( "Servidor SMTP", "vSERVIDORSMTP", AV28ServidorSMTP)
            + Campo( "Puerto SMTP", "vPUERTOSMTP", AV36PuertoSMTP)
            + Campo( "El servidor requiere autenticación", "vSERVIDORREQAUT", AV27ServidorReqAut, "checkbox")
            + Campo( "Usar SSL/TLS", "vSSL_TLS", AV37SSL_TLS, "checkbox")
            + Campo( "Usuario", "vSERVIDORUSUARIO", AV29ServidorUsuario)
            + Campo( "Contraseña", "vSERVIDORCONTRASENIA", "", "password")
            + Campo( "Recordar contraseña", "vRECORDARCONTRASENIA", AV25RecordarContrasenia, "checkbox")
            + Campo( "Nombre del remitente", "vNOMBREREMITENTE", AV19NombreRemitente)
            + Campo( "Correo del remitente", "vCORREOREMITENTE", AV8CorreoRemitente)
            + "</table><table id=\"TABLEDESTINATARIO\"" + Oculto( tblTabledestinatario_Visible) + ">"
            + Campo( "Nombre del administrador", "vNOMBREADMINIS", AV18NombreAdminis)
            + Campo( "Correo del administrador", "vCORREOADMINIS", AV6CorreoAdminis)
            + Campo( "Modo de prueba", "vMODOPRUEBA", AV17ModoPrueba, "checkbox")
            + Campo( "Correo para las pruebas", "vCORREOPRUEBAS", AV7CorreoPruebas)
            + "</table><table id=\"TABLECORREO\"" + Oculto( tblTablecorreo_Visible) + ">"
            + Campo( "Asunto", "vASUNTOMSG", AV5AsuntoMsg)
            + Campo( "Mensaje al funcionario", "vCUERPOMSG", AV10CuerpoMsg, "textarea", botones: "<br>" + Boton( "BTNRESTABLECEF", "'RESTABLECEF'", "Restablecer") + Boton( "BTNAYUDACUERPOF", "'AYUDACUERPOF'", "Palabras clave"))
            + Campo( "Mensaje al administrador", "vCUERPOMSGADM", AV11CuerpoMsgAdm, "textarea", botones: "<br>" + Boton( "BTNRESTABLECEA", "'RESTABLECEA'", "Restablecer") + Boton( "BTNAYUDACUERPOA", "'AYUDACUERPOA'", "Palabras clave"))
            + "</table><table id=\"TABLEPREFERENCIAS\"" + Oculto( tblTablepreferencias_Visible) + ">"
            + Campo( "Segundos de espera entre envíos", "vESPERARSEG", AV12EsperarSeg)
            + Campo( "Meses de historia a mantener", "vMANTHISTORIAMESES", AV16MantHistoriaMeses)
            + "</table><table id=\"TABLECUMPLE\"" + Oculto( tblTablecumple_Visible) + ">"
            + Campo( "Asunto", "vASUNTOMSGCUMPLE", AV33AsuntoMsgCumple)
            + Campo( "Mensaje de cumpleaños", "vCUERPOMSGCUMPLE", AV34CuerpoMsgCumple, "textarea", botones: "<br>" + Boton( "BTNRESTABLECEC", "'RESTABLECEC'", "Restablecer") + Boton( "BTNAYUDACUERPOC", "'AYUDACUERPOC'", "Palabras clave"))
            + "</table><table id=\"TABLEEVALUACIONES\"" + Oculto( tblTableevaluaciones_Visible) + ">"
            + Campo( "Notificar las evaluaciones", "vNOTIFICACIONESEVALUACIONES", AV41NotificacionesEvaluaciones, "checkbox")
            + Campo( "Mensaje al evaluador", "vCUERPOMSGEVLDR", AV42CuerpoMsgEvldr, "textarea", "CUERPOEVALUADOR", lblCuerpoevaluador_Visible, edtavCuerpomsgevldr_Visible)
            + Campo( "Mensaje a los evaluados", "vCUERPOMSGEVLDO", AV43CuerpoMsgEvldo, "textarea", "CUERPOEVALUADOS", lblCuerpoevaluados_Visible, edtavCuerpomsgevldo_Visible)
            + "</table><p>" + Boton( "BTNENTER", "ENTER", "Confirmar") + Control( "vTABACTUAL", AV35TabActual, "hidden", 1)
            + Control( "vCUERPOAUX", AV9CuerpoAux, "hidden", 1) + Control( "vPALCLAVES", AV21palClaves, "hidden", 1) + "</p></form></body></html>") ;
      }

      /// <summary>
      /// Turns a 0/1 visibility flag into an inline style. A value of 0 yields a display:none style
      /// attribute and any other value yields an empty string, so a hidden element is still written
      /// to the page and is only not displayed.
      /// </summary>
      private string Oculto( int visible )
      {
         return ((visible==0) ? " style=\"display:none\"" : "") ;
      }

      /// <summary>
      /// Writes one form control whose id and name are both fld. A textarea gets the HTML-encoded
      /// value as its content. A checkbox always posts value 1 and is checked only when the value
      /// converts to the string "1", so a short 1 checks it while 0, 2 or null do not. Any other
      /// type (text, password, hidden) puts the HTML-encoded value in the value attribute.
      /// </summary>
      private string Control( string fld ,
                              object valor ,
                              string tipo ,
                              int visible )
      {
         string atributos = " id=\"" + fld + "\" name=\"" + fld + "\"" + Oculto( visible) ;
         if ( tipo == "textarea" )
         {
            return "<textarea rows=\"6\" cols=\"70\"" + atributos + ">" + HttpUtility.HtmlEncode( valor) + "</textarea>" ;
         }
         return "<input type=\"" + tipo + "\"" + atributos + ((tipo=="checkbox") ? " value=\"1\"" + ((Convert.ToString( valor)=="1") ? " checked>" : ">") : " value=\"" + HttpUtility.HtmlEncode( valor) + "\">") ;
      }

      /// <summary>
      /// Writes one table row, with the label text in the first cell and the control plus any extra
      /// button HTML in the second. When lbl is given it becomes the label's id, so events can
      /// address the label. lblVisible and edtVisible hide the label and the control separately,
      /// which is how the command and evaluation fields are toggled. The label's for attribute ties
      /// it to the control through fld.
      /// </summary>
      private string Campo( string texto ,
                            string fld ,
                            object valor ,
                            string tipo = "text" ,
                            string lbl = null ,
                            int lblVisible = 1 ,
                            int edtVisible = 1 ,
                            string botones = "" )
      {
         return "<tr><td><label" + ((lbl==null) ? "" : " id=\"" + lbl + "\"") + " for=\"" + fld + "\"" + Oculto( lblVisible) + ">" + texto + "</label></td><td>" + Control( fld, valor, tipo, edtVisible) + botones + "</td></tr>" ;
      }

      /// <summary>
      /// Writes a button that raises evento through gx.evt. Apostrophes in the event name are
      /// escaped with a backslash because the name sits inside a single-quoted script string:
      /// 'REMITENTE' becomes \'REMITENTE\', giving gx.evt('\'REMITENTE\''). Class and background
      /// colour come from GetProp for the control; S112 assigns both for the six tab buttons
      /// through AssignProp.
      /// </summary>
      private string Boton( string ctrl ,
                            string evento ,
                            string texto )
      {
         return "<input type=\"button\" id=\"" + ctrl + "\" value=\"" + texto + "\" class=\"" + GetProp( ctrl, "Class") + "\" style=\"background-color:" + GetProp( ctrl, "Backcolor") + "\" onclick=\"gx.evt('" + evento.Replace( "'", "\\'") + "')\">" ;
      }

      /// <summary>
      /// Start routine, run once per page execution before Refresh. When the preferences file
      /// exists, each child element of its root is handed to SetAv by local name and text value, so
      /// element order does not matter, and fields with no element keep their initial values. A
      /// missing file loads nothing. The routine then opens tab 1 through S112 and runs E247H2, so
      /// the command field visibility matches the loaded send method.
      /// </summary>
      protected void E127H2( )
      {
         /* Start Routine */
         if ( File.Exists( ArchivoPreferencias) )
         {
            foreach ( XElement AV44Preferencia in XElement.Load( ArchivoPreferencias).Elements( ) )
            {
               // Every child element is passed on, including names that are not in Preferencias,
               // and the value is always a string, even for the short flags and numbers.
               SetAv( AV44Preferencia.Name.LocalName, AV44Preferencia.Value) ;
            }
         }
         // Tab 1 is the sender tab, which S112 maps to TABLEREMITENTE and Botones[0].
         AV35TabActual = 1 ;
         /* Execute user subroutine: 'MOSTRARTAB' */
         S112 ();
         /* Execute user event: Metodoenvio.Click */
         E247H2 ();
      }

      /// <summary>
      /// Shows the command box only when the send method equals "CMD" in a case-sensitive
      /// comparison; "SMTP", null or any other value hide it. It sets only the box flag; E247H2
      /// copies that flag to the label.
      /// </summary>
      public void Refresh( )
      {
         /* Refresh Routine */
         edtavComando_Visible = ((AV38metodoEnvio=="CMD") ? 1 : 0) ;
      }

      /// <summary>
      /// Runs when the method select changes and also at start. Calling Refresh first means
      /// lblTbcomando_Visible always copies a freshly computed value, so the label and the box are
      /// shown or hidden together.
      /// </summary>
      public void E247H2( )
      {
         /* Metodoenvio_Click Routine */
         Refresh( ) ;
         lblTbcomando_Visible = edtavComando_Visible ;
      }

      /// <summary>
      /// Each tab handler stores its fixed tab number and lets S112 redo the visibilities and
      /// button styles. These numbers must equal the button's position in Botones plus one.
      /// </summary>
      public void E137H2( )
      {
         /* 'Remitente' Routine */
         AV35TabActual = 1 ;
         S112 ();
      }

      public void E147H2( )
      {
         /* 'Destinatario' Routine */
         AV35TabActual = 2 ;
         S112 ();
      }

      public void E157H2( )
      {
         /* 'Correo' Routine */
         AV35TabActual = 3 ;
         S112 ();
      }

      /// <summary>
      /// Tab 4 matches BUTTONPREFERENCIAS at index 3 in Botones and TABLEPREFERENCIAS in S112.
      /// </summary>
      public void E187H2( )
      {
         /* 'Preferencias' Routine */
         AV35TabActual = 4 ;
         S112 ();
      }

      /// <summary>
      /// Tab 5 matches BUTTONCUMPLE at index 4 in Botones and TABLECUMPLE in S112.
      /// </summary>
      public void E167H2( )
      {
         /* 'Cumpleanios' Routine */
         AV35TabActual = 5 ;
         S112 ();
      }

      /// <summary>
      /// Evaluations is tab 6. Besides switching tabs, this handler sets the four evaluation
      /// message controls from the notify flag.
      /// </summary>
      public void E177H2( )
      {
         /* 'Evaluaciones' Routine */
         AV35TabActual = 6 ;
         S112 ();
         // The flag is copied as it stands: 0 hides the two labels and boxes, and 1 shows them.
         // Until this handler runs they keep their initial value of 1, so these controls follow
         // the checkbox only when this tab event runs.
         lblCuerpoevaluador_Visible = AV41NotificacionesEvaluaciones ;
         edtavCuerpomsgevldr_Visible = AV41NotificacionesEvaluaciones ;
         lblCuerpoevaluados_Visible = AV41NotificacionesEvaluaciones ;
         edtavCuerpomsgevldo_Visible = AV41NotificacionesEvaluaciones ;
      }

      /// <summary>
      /// Makes visible only the table whose number equals AV35TabActual and styles the tab buttons
      /// to match. Example with AV35TabActual = 3: only tblTablecorreo_Visible is 1, and at i = 2
      /// BUTTONCORREO gets class TabActual with #1F6FB2, while the other five buttons get Tab with
      /// #DDDDDD. A value outside 1 to 6 hides every table and marks no button as current.
      /// </summary>
      protected void S112( )
      {
         /* 'MOSTRARTAB' Routine */
         tblTableremitente_Visible = ((AV35TabActual==1) ? 1 : 0) ;
         tblTabledestinatario_Visible = ((AV35TabActual==2) ? 1 : 0) ;
         tblTablecorreo_Visible = ((AV35TabActual==3) ? 1 : 0) ;
         tblTablepreferencias_Visible = ((AV35TabActual==4) ? 1 : 0) ;
         tblTablecumple_Visible = ((AV35TabActual==5) ? 1 : 0) ;
         tblTableevaluaciones_Visible = ((AV35TabActual==6) ? 1 : 0) ;
         // Button i belongs to tab i+1, so reordering Botones changes which button is highlighted
         // for each tab.
         for ( int i = 0 ; i < Botones.Length ; i++ )
         {
            // The class TabActual picks up the page's white text style, defined in the style block
            // that webExecute writes.
            AssignProp( Botones[i], "Class", ((i+1==AV35TabActual) ? "TabActual" : "Tab")) ;
            AssignProp( Botones[i], "Backcolor", ((i+1==AV35TabActual) ? "#1F6FB2" : "#DDDDDD")) ;
         }
      }

      /// <summary>
      /// Saves the settings. The file is rewritten from scratch with a Preferencias root and one
      /// element per name in the Preferencias list, in list order, so a setting that is not listed
      /// there is not saved even if the form sends it.
      /// </summary>
      public void E197H2( )
      {
         /* Enter Routine */
         string AV46Contrasenia = ((AV25RecordarContrasenia==1) ? AV26ServidorContrasenia : "") ;
         // The password is kept only when Recordar contraseña is 1; otherwise an empty string is
         // written, which clears any stored password. Because the page always shows an empty
         // password box, an empty field with the flag on means the stored password should be kept,
         // so it is read back from the existing file. This read must happen before the Save below,
         // which overwrites the file. If the file has no such element, the cast yields null.
         if ( ( AV25RecordarContrasenia == 1 ) && String.IsNullOrEmpty( AV46Contrasenia) && File.Exists( ArchivoPreferencias) )
         {
            /* The page does not show the stored password: an empty field keeps it */
            AV46Contrasenia = (string)(XElement.Load( ArchivoPreferencias).Element( "AV26ServidorContrasenia")) ;
         }
         // Every listed field except the password comes from GetAv by name, and the password uses
         // the value decided above. Example: with the flag set to 1, an empty field and a file
         // that already holds a password, that stored password is written again unchanged.
         new XElement( "Preferencias", Preferencias.Select( av => new XElement( av, ((av=="AV26ServidorContrasenia") ? AV46Contrasenia : GetAv( av))))).Save( ArchivoPreferencias) ;
         // The confirmation is queued after Save, so it appears only when writing the file did not
         // throw.
         GX_msglist.addItem( "Las preferencias fueron guardadas.") ;
      }

      /// <summary>
      /// Replaces the administrator message with its default text, discarding what was typed in
      /// that box; the new text goes back to the page as the event's only body output.
      /// </summary>
      public void E207H2( )
      {
         /* 'RestableceA' Routine */
         AV11CuerpoMsgAdm = CuerpoA ;
      }

      /// <summary>
      /// Same as E207H2, but for the message to the employee, using CuerpoF.
      /// </summary>
      public void E217H2( )
      {
         /* 'RestableceF' Routine */
         AV10CuerpoMsg = CuerpoF ;
      }

      /// <summary>
      /// Same as E207H2, but for the birthday message, using CuerpoC.
      /// </summary>
      public void E227H2( )
      {
         /* 'RestableceC' Routine */
         AV34CuerpoMsgCumple = CuerpoC ;
      }

      /// <summary>
      /// The three help handlers list the keywords found in the default text of the matching
      /// message, not in the text currently in the box.
      /// </summary>
      public void E267H1( )
      {
         /* 'AyudaCuerpoF' Routine */
         S122( CuerpoF) ;
      }

      public void E277H1( )
      {
         /* 'AyudaCuerpoA' Routine */
         S122( CuerpoA) ;
      }

      public void E257H1( )
      {
         /* 'AyudaCuerpoC' Routine */
         S122( CuerpoC) ;
      }

      /// <summary>
      /// Collects every bracketed word in the given body, meaning a [ followed by word characters
      /// and a closing ], drops repeats and joins the results with a comma and a space into one
      /// message. For CuerpoC the matches are [FUNCIONARIO] and [REMITENTE]. A body with no
      /// brackets gives the prefix followed by nothing.
      /// </summary>
      protected void S122( string AV45Cuerpo )
      {
         /* 'AYUDACUERPO' Routine */
         GX_msglist.addItem( "Palabras clave que puede usar en este mensaje: " + String.Join( ", ", Regex.Matches( AV45Cuerpo, "\\[\\w+\\]").Cast<Match>( ).Select( m => m.Value).Distinct( ))) ;
      }

      /// <summary>
      /// Default bodies, restored by the Restablece handlers and scanned by S122 for keywords. Each
      /// \n becomes a line break inside the textarea.
      /// </summary>
      private const string CuerpoF = "Estimado/a [FUNCIONARIO]:\n\nLe recordamos que su documento [DOCUMENTO] vence el [VENCIMIENTO].\n\nSaludos cordiales." ;
      private const string CuerpoA = "Estimado/a [ADMINISTRADOR]:\n\nLos siguientes documentos vencen en los próximos días:\n\n[DOCUMENTOS]" ;
      private const string CuerpoC = "¡Feliz cumpleaños, [FUNCIONARIO]!\n\nTe saluda [REMITENTE]." ;
      /// <summary>
      /// Tab buttons in tab order; S112 relies on index i being tab i+1.
      /// </summary>
      private static readonly string[] Botones = new string[] {"BUTTONREMITENTE", "BUTTONDESTINATARIO", "BUTTONCORREO", "BUTTONPREFERENCIAS", "BUTTONCUMPLE", "BUTTONEVALUACIONES"} ;
      /// <summary>
      /// Names of the 25 fields that E197H2 writes, which E127H2 reads back as element names.
      /// AV9CuerpoAux, AV21palClaves and AV35TabActual are not in this list, so they are not saved.
      /// </summary>
      private static readonly string[] Preferencias = new string[] {"AV28ServidorSMTP", "AV36PuertoSMTP", "AV29ServidorUsuario", "AV26ServidorContrasenia", "AV27ServidorReqAut", "AV37SSL_TLS", "AV25RecordarContrasenia", "AV17ModoPrueba", "AV41NotificacionesEvaluaciones", "AV19NombreRemitente", "AV8CorreoRemitente", "AV38metodoEnvio", "AV39comando", "AV18NombreAdminis", "AV6CorreoAdminis", "AV7CorreoPruebas", "AV5AsuntoMsg", "AV33AsuntoMsgCumple", "AV10CuerpoMsg", "AV11CuerpoMsgAdm", "AV34CuerpoMsgCumple", "AV42CuerpoMsgEvldr", "AV43CuerpoMsgEvldo", "AV12EsperarSeg", "AV16MantHistoriaMeses"} ;
      /// <summary>
      /// The file sits in the application's base directory; its path is computed once per
      /// application domain.
      /// </summary>
      private static readonly string ArchivoPreferencias = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "vendocpre.xml") ;
      /// <summary>
      /// Current tab, from 1 to 6 as set by the tab handlers; S112 reads it.
      /// </summary>
      private short AV35TabActual ;
      /// <summary>
      /// The 0/1 checkbox flags; Control checks a box only when the value is 1.
      /// </summary>
      private short AV27ServidorReqAut ;
      private short AV37SSL_TLS ;
      private short AV25RecordarContrasenia ;
      private short AV17ModoPrueba ;
      private short AV41NotificacionesEvaluaciones ;
      /// <summary>
      /// Port, wait seconds and months of history are short fields, loaded from and saved to the
      /// file as text.
      /// </summary>
      private short AV36PuertoSMTP ;
      private short AV12EsperarSeg ;
      private short AV16MantHistoriaMeses ;
      /// <summary>
      /// The value "CMD" shows the command box; the page treats any other value as SMTP.
      /// </summary>
      private string AV38metodoEnvio ;
      private string AV39comando ;
      private string AV28ServidorSMTP ;
      private string AV29ServidorUsuario ;
      /// <summary>
      /// Filled from the file at start but never written to the page; E197H2 decides what is
      /// stored.
      /// </summary>
      private string AV26ServidorContrasenia ;
      private string AV19NombreRemitente ;
      private string AV8CorreoRemitente ;
      private string AV18NombreAdminis ;
      private string AV6CorreoAdminis ;
      private string AV7CorreoPruebas ;
      private string AV5AsuntoMsg ;
      private string AV33AsuntoMsgCumple ;
      private string AV10CuerpoMsg ;
      private string AV11CuerpoMsgAdm ;
      private string AV34CuerpoMsgCumple ;
      private string AV42CuerpoMsgEvldr ;
      private string AV43CuerpoMsgEvldo ;
      /// <summary>
      /// Written to the page as hidden inputs and sent with Enter, but not part of Preferencias.
      /// </summary>
      private string AV9CuerpoAux ;
      private string AV21palClaves ;
      /// <summary>
      /// Visibility flags read by Oculto: 0 hides an element and any other value shows it. They all
      /// start at 1, so every table would show until E127H2 runs S112.
      /// </summary>
      private int edtavComando_Visible = 1 ;
      private int lblTbcomando_Visible = 1 ;
      private int tblTableremitente_Visible = 1 ;
      private int tblTabledestinatario_Visible = 1 ;
      private int tblTablecorreo_Visible = 1 ;
      private int tblTablepreferencias_Visible = 1 ;
      private int tblTablecumple_Visible = 1 ;
      private int tblTableevaluaciones_Visible = 1 ;
      /// <summary>
      /// Evaluation message controls; only E177H2 changes them.
      /// </summary>
      private int lblCuerpoevaluador_Visible = 1 ;
      private int edtavCuerpomsgevldr_Visible = 1 ;
      private int lblCuerpoevaluados_Visible = 1 ;
      private int edtavCuerpomsgevldo_Visible = 1 ;
   }
}
