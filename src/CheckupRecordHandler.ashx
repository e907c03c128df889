<%@ WebHandler Language="C#" Class="App.Etbj.CheckupRecordHandler" %>
