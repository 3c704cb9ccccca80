namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Encrypts or decrypts a byte[].
    /// </summary>
    /// <param name="encrypt">If set to <c>true</c>, encrypt the data.
    /// Otherwise, decrypt it</param>
    /// <param name="data">The data to be encrypted or decrypted</param>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
