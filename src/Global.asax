<%@ Application Inherits="pririvex.MvcApplication" Language="C#" %>
