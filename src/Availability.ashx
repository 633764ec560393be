<%@ WebHandler Language="C#" Class="Availability" %>
