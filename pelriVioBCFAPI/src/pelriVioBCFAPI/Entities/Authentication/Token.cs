/*
 * Keeps an access token, its type, refresh token and expiry, and persists them per Windows user in
 * the registry. SaveToRegisty turns the token into JSON through the private converter, encrypts it
 * with DPAPI for the current user, base64-encodes it and stores one string value. LoadFromRegistry
 * reverses these steps and returns null on any failure. Expiry is held as an absolute local time,
 * so ExpiresIn keeps counting down between saving and loading.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Text.Json.Serialization;

namespace pelriVio.BCF.Entities.Authentication
{
    class Token
    {
        /// <summary>
        /// Passed to both Protect and Unprotect; data saved with one value decrypts only with the
        /// same value.
        /// </summary>
        static readonly byte[] entropy = new byte[]
        {
            0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000
        };

        /// <summary>
        /// Opened or created once, on first use of the type, and shared by every call; CreateSubKey
        /// yields a writable key, which SetValue and DeleteValue need.
        /// </summary>
        static readonly RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"Software\pelriVio GmbH\BCFAPI");

        private const string regValueName = "Token";

        private static readonly JsonSerializerOptions serializerOptions;

        static Token()
        {
            serializerOptions = new JsonSerializerOptions
            {
            };
            // Routes every Serialize and Deserialize call in this class through
            // TokenRegistryConverter instead of the default public-property mapping.
            serializerOptions.Converters.Add(new TokenRegistryConverter());
        }

        public string AccessToken { get; set; }
        public string TokenType { get; set; }

        private DateTime expiredTime_;
        public int ExpiresIn
        {
            get
            {
                // Negative once expired; if the field was never set it is DateTime.MinValue,
                // roughly -6.3e10 seconds, which the next check clamps to int.MinValue.
                double timerSeconds = (expiredTime_ - DateTime.Now).TotalSeconds;
                if (timerSeconds < int.MinValue)
                    return int.MinValue;
                if (timerSeconds > int.MaxValue)
                    return int.MaxValue;
                return (int)timerSeconds;
            }
            set
            {
                // Stored as an absolute time: setting 3600 and reading ten minutes later yields
                // about 3000.
                expiredTime_ = DateTime.Now.AddSeconds(value);
            }
        }

        public string RefreshToken { get; set; }

        public void SaveToRegisty()
        {
            try
            {
                var serializedData = JsonSerializer.SerializeToUtf8Bytes(this, serializerOptions);
                var encryptedData = ProtectedData.Protect(serializedData, entropy, DataProtectionScope.CurrentUser);
                string s64encryptedData = Convert.ToBase64String(encryptedData);

                regKey.SetValue(regValueName, s64encryptedData);
            }
            catch (Exception)
            {
                // On failure the stored value is removed, so a later load returns null rather than
                // an older token.
                ClearRegistry();
            }
        }

        public static void ClearRegistry()
        {
            // Passing false makes a missing value a no-op instead of an exception.
            regKey.DeleteValue(regValueName, false);
        }

        public static Token LoadFromRegistry()
        {
            try
            {
                // The as-cast gives null both for a missing value and for a value of another
                // registry type.
                string base64Data = regKey.GetValue(regValueName) as string;
                if (base64Data == null)
                    return null;
                var base64Bytes = Convert.FromBase64String(base64Data);
                // Fails for data written by another Windows user or with different entropy; the
                // catch turns that, bad base64 and bad JSON into null.
                var decryptedSerializedData = ProtectedData.Unprotect(base64Bytes, entropy, DataProtectionScope.CurrentUser);
                string serializedData = System.Text.Encoding.UTF8.GetString(decryptedSerializedData);
                return JsonSerializer.Deserialize<Token>(serializedData, serializerOptions);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private class TokenRegistryConverter : JsonConverter<Token>
        {
            public override Token Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                if (reader.TokenType != JsonTokenType.StartObject)
                    throw new JsonException();

                Token token = new Token();

                while (reader.Read())
                {
                    if (reader.TokenType == JsonTokenType.PropertyName)
                    {
                        string propertyName = reader.GetString();

                        reader.Read();
                        switch (propertyName)
                        {
                            case nameof(Token.AccessToken):
                                token.AccessToken = reader.GetString();
                                break;
                            case nameof(Token.TokenType):
                                token.TokenType = reader.GetString();
                                break;
                            // The private field is written instead of ExpiresIn, so the saved
                            // expiry stays absolute.
                            case nameof(Token.expiredTime_):
                                token.expiredTime_ = reader.GetDateTime();
                                break;
                            case nameof(Token.RefreshToken):
                                token.RefreshToken = reader.GetString();
                                break;
                        }
                    }

                    if (reader.TokenType == JsonTokenType.EndObject)
                    {
                        return token;
                    }
                }

                // Reached when the input ends before the closing brace.
                throw new JsonException();
            }

            public override void Write(Utf8JsonWriter writer, Token value, JsonSerializerOptions options)
            {
                writer.WriteStartObject();
                writer.WriteString(nameof(Token.AccessToken), value.AccessToken);
                writer.WriteString(nameof(Token.TokenType), value.TokenType);
                writer.WriteString(nameof(Token.expiredTime_), value.expiredTime_);
                writer.WriteString(nameof(Token.RefreshToken), value.RefreshToken);
                writer.WriteEndObject();
            }
        }
    }
}
