<%@ Control Language="C#" AutoEventWireup="true" Inherits="DateTimePickerUC" %>
<asp:TextBox ID="txtDate" runat="server" placeholder="dd/mm/yyyy" />
