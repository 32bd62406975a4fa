<%@ Application Inherits="VelteLix.WebFramework.MvcApplication" Language="C#" %>
