<%@ Application Language="C#" Inherits="InterSerialization.Global" %>
