#!/bin/bash
# Setup for the service stand-in (stubs/ServiceStandIn, a stand-in for outside services, not the real ones):
# points this user's GO Connector at it on this machine. Idempotent; run once per HOME before starting it.
#  1. a self-signed "localhost" certificate for https://localhost:44300 where Mono's HttpListener looks
#     (~/.config/.mono/httplistener/44300.cer/.pvk), trusted by Mono's client (cert-sync --user);
#  2. HKLM\SOFTWARE\Syvetix\SyvetixCenter AtParks=1 (Mono registry) and LastChannel=Local in
#     %APPDATA%/Connector/Settings.xml, so ElreNo.GOSyncWebServiceHandler uses https://localhost:44300/GOSyncWebService.asmx;
#  3. appSettings ZalsaNexUrl, SignOnServiceUrl, gsapiurl, TransmitServiceUrl in the program's out/*.exe.config.
# Usage: stubs/use-standin.sh [out folder]
#        stubs/use-standin.sh --off         (drops AtParks and sets LastChannel back to Live)
set -e
channel=Local; atparks='k.SetValue("AtParks", "1")'
if [ "$1" = "--off" ]; then channel=Live; atparks='k.DeleteValue("AtParks", false)'; shift; fi
here="$(cd "$(dirname "$0")" && pwd)"
out="${1:-$here/../out}"
dir="$HOME/.config/.mono/httplistener"
if [ ! -f "$dir/44300.cer" ]; then
  tmp="$(mktemp -d)"
  (cd "$tmp" && makecert -r -n "CN=localhost" -eku 1.3.6.1.5.5.7.3.1 -sv localhost.pvk localhost.cer >/dev/null \
    && httpcfg -add -port 44300 -cert localhost.cer -pvk localhost.pvk >/dev/null \
    && openssl x509 -inform der -in localhost.cer -out localhost.pem && cert-sync --quiet --user localhost.pem)
  rm -rf "$tmp"
fi
cfgs=$(ls "$out"/GOSync.exe.config "$out"/SyvetixSyncService.exe.config "$out"/DalvoBex.exe.config 2>/dev/null | tr '\n' ' ' || true)
cat > /tmp/use-standin.$$.cs <<CS
var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Syvetix\SyvetixCenter"); $atparks; k.Close();
var dir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Connector");
var made = System.IO.Directory.CreateDirectory(dir);
var file = System.IO.Path.Combine(dir, "Settings.xml");
var doc = new System.Xml.XmlDocument();
if (System.IO.File.Exists(file) && new System.IO.FileInfo(file).Length > 0) doc.Load(file); else doc.LoadXml("<AppData><LastPCID>0</LastPCID></AppData>");
var ch = doc.DocumentElement["LastChannel"] ?? (System.Xml.XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("LastChannel"));
ch.InnerText = "$channel"; doc.Save(file);
var urls = new System.Collections.Generic.Dictionary<string, string> { {"ZalsaNexUrl", "http://127.0.0.1:44301/ZalsaNex.asmx"}, {"SignOnServiceUrl", "http://127.0.0.1:44301/SignOnService.asmx"}, {"gsapiurl", "http://127.0.0.1:44302/gsapi"}, {"TransmitServiceUrl", "http://127.0.0.1:44302/transmit"} };
foreach (var cfg in "$cfgs".Split(new[] {' '}, System.StringSplitOptions.RemoveEmptyEntries)) {
  var c = new System.Xml.XmlDocument(); c.Load(cfg);
  var app = c.DocumentElement["appSettings"] ?? (System.Xml.XmlElement)c.DocumentElement.AppendChild(c.CreateElement("appSettings"));
  foreach (var u in urls) {
    var add = (System.Xml.XmlElement)app.SelectSingleNode("add[@key='" + u.Key + "']") ?? (System.Xml.XmlElement)app.AppendChild(c.CreateElement("add"));
    add.SetAttribute("key", u.Key); add.SetAttribute("value", u.Value);
  }
  c.Save(cfg);
}
CS
csharp /tmp/use-standin.$$.cs
rm -f /tmp/use-standin.$$.cs
echo "stand-in setup done: LastChannel=$channel, appSettings in: ${cfgs:-(no exe configs in $out)}"
