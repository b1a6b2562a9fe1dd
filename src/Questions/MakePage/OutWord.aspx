<%@ Page Language="C#" AutoEventWireup="true" CodeFile="OutWord.aspx.cs" Inherits="Questions_MakePage_OutWord" %>
