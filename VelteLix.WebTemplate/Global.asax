<%@ Application Inherits="VelteLix.WebTemplate.MvcApplication" Language="C#" %>
