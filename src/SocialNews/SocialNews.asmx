<%@ WebService Language="C#" CodeBehind="SocialNews.asmx.cs" Class="SocialNews.SocialNews" %>
