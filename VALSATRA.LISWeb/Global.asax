<%@ Application Inherits="VALSATRA.LISWeb.MvcApplication" Language="C#" %>
