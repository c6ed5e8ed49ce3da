// Stand-in for the GeneXus .NET runtime (GxClasses), written from this project's calls only:
// GXDataArea shows a web panel and runs its events as its InitializeDynEvents metadata says.
namespace GeneXus.Application { }
namespace GeneXus.Cache { }
namespace GeneXus.Data { }
namespace GeneXus.Http.Client { }
namespace GeneXus.Procedure { }
namespace GeneXus.Web.Security { }

namespace GeneXus.Utils {
   public class msglist : System.Collections.Generic.List<string>
   {
      public void addItem( string text )
      {
         Add( text) ;
      }

   }

}

namespace GeneXus.Http {
   using System;
   using System.Collections.Generic;
   using System.Reflection;
   using System.Web;
   using System.Web.Script.Serialization;
   using GeneXus.Utils;

   public abstract class GXDataArea : IHttpHandler
   {
      private const string Script = "<!DOCTYPE html><meta charset=\"utf-8\"><script>var gx={evt:function(e){var d=new URLSearchParams(new FormData(document.forms[0]));d.append('_EventName',e);"
         + "fetch(location.pathname,{method:'POST',body:d}).then(function(r){return r.json();}).then(function(a){"
         + "for(var k in a.gxValues){var c=document.getElementById(k);if(c.type=='checkbox')c.checked=a.gxValues[k]==1;else c.value=a.gxValues[k];}"
         + "a.gxProps.forEach(function(p){var c=document.getElementById(p.ctrl);if(p.prop=='Visible')c.style.display=p.value==0?'none':'';"
         + "if(p.prop=='Class')c.className=p.value;if(p.prop=='Backcolor')c.style.backgroundColor=p.value;});"
         + "if(a.gxMessages.length)alert(a.gxMessages.join('\\n'));});}};</script>" ;
      private Dictionary<string, string> eventMetadata = new Dictionary<string, string>( ) ;
      private Dictionary<string, string> gxProps = new Dictionary<string, string>( ) ;
      protected msglist GX_msglist = new msglist( ) ;
      protected HttpContext context ;

      public bool IsReusable
      {
         get {
            return false ;
         }

      }

      public virtual void InitializeDynEvents( )
      {
      }

      protected abstract void webExecute( ) ;

      public void setEventMetadata( string eventName ,
                                    string text )
      {
         string previous ;
         eventMetadata.TryGetValue( eventName, out previous) ;
         eventMetadata[eventName] = previous + text ;
      }

      public void AssignProp( string ctrl ,
                              string prop ,
                              string value )
      {
         gxProps[ctrl+"."+prop] = value ;
      }

      protected string GetProp( string ctrl ,
                                string prop )
      {
         string value ;
         gxProps.TryGetValue( ctrl+"."+prop, out value) ;
         return value ;
      }

      private FieldInfo Field( string av )
      {
         return GetType( ).GetField( av, BindingFlags.NonPublic | BindingFlags.Instance) ;
      }

      protected void SetAv( string av ,
                            string value )
      {
         FieldInfo field = Field( av) ;
         field.SetValue( this, (String.IsNullOrEmpty( value) ? (field.FieldType == typeof( string) ? "" : Activator.CreateInstance( field.FieldType)) : Convert.ChangeType( value, field.FieldType))) ;
      }

      protected object GetAv( string av )
      {
         return Field( av).GetValue( this) ;
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         context = httpContext ;
         string eventName = context.Request["_EventName"] ;
         string text ;
         if ( eventName == null )
         {
            context.Response.Write( Script) ;
            webExecute( ) ;
            return  ;
         }
         InitializeDynEvents( ) ;
         JavaScriptSerializer serializer = new JavaScriptSerializer( ) ;
         context.Response.ContentType = "application/json" ;
         if ( ! eventMetadata.TryGetValue( eventName, out text) )
         {
            context.Response.StatusCode = 400 ;
            context.Response.Write( serializer.Serialize( new { error = "Evento desconocido: " + eventName })) ;
            return  ;
         }
         Dictionary<string, object> metadata = (Dictionary<string, object>)(serializer.DeserializeObject( text)) ;
         foreach ( Dictionary<string, object> parm in (object[])(metadata["iparms"]) )
         {
            if ( parm.ContainsKey( "av") && parm.ContainsKey( "fld") )
            {
               SetAv( (string)(parm["av"]), context.Request[(string)(parm["fld"])]) ;
            }
         }
         GetType( ).GetMethod( (string)(metadata["handler"])).Invoke( this, null) ;
         Dictionary<string, object> values = new Dictionary<string, object>( ) ;
         List<object> props = new List<object>( ) ;
         foreach ( Dictionary<string, object> parm in (object[])(metadata["oparms"]) )
         {
            if ( parm.ContainsKey( "fld") )
            {
               values[(string)(parm["fld"])] = GetAv( (string)(parm["av"])) ;
            }
            else if ( parm.ContainsKey( "prop") )
            {
               props.Add( new { ctrl = parm["ctrl"], prop = parm["prop"], value = (parm.ContainsKey( "av") ? GetAv( (string)(parm["av"])) : GetProp( (string)(parm["ctrl"]), (string)(parm["prop"]))) }) ;
            }
         }
         context.Response.Write( serializer.Serialize( new { gxValues = values, gxProps = props, gxMessages = GX_msglist })) ;
      }

   }

}
