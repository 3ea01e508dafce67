<%@ Application Codebehind="Global.asax.cs" Inherits="WebiDEAL.MvcApplication" Language="C#" %>
