<%@ Application Codebehind="Global.asax.cs" Inherits="Semester_Project.MvcApplication" Language="C#" %>
