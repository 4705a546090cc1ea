/*
 * MQTT connection settings, with host, port, path, SSL and an on/off switch, read from server JSON
 * by the base class's key map; the JSON constructor parses at once.
 */
using Cyteno.Core.JSON;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
  public class MqttConfiguration : Base
  {
    private const string HOST = "HOST";
    private const string PORT = "PORT";
    private const string SERVER_PATH = "SERVER_PATH";
    private const string SSL_ENABLE = "SSL_ENABLE";
    private const string ENABLE = "MQTT_ENABLE";

    public string host { get; set; }
    public int port { get; set; }
    public string serverPath { get; set; }
    public bool sslRequired { get; set; }
    public bool enable { get; set; }

    public MqttConfiguration() {}

    public MqttConfiguration(JSONObject json)
    {
      Parse(json);
    }

    /// <summary>
    /// The switch is read from MQTT_ENABLE, not ENABLE, and SSL_ENABLE fills sslRequired.
    /// </summary>
    protected override IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[HOST] = "host";
      final[PORT] = "port";
	  final[SERVER_PATH] = "serverPath";
	  final[SSL_ENABLE] = "sslRequired";
      final[ENABLE] = "enable";

	  return final;
    }
  }
}
