<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.Rss" %>
