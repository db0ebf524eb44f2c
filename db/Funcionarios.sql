CREATE TABLE Funcionarios (FuncionarioID INT IDENTITY(1,1) PRIMARY KEY, Nome NVARCHAR(100),
Email NVARCHAR(100), Telefone NVARCHAR(50), Endereco NVARCHAR(200), Cargo NVARCHAR(50), ImagemUrl NVARCHAR(400))
GO
CREATE PROCEDURE sp_Funcionarios_Inserir @Nome NVARCHAR(100), @Email NVARCHAR(100), @Endereco NVARCHAR(200),
@Telefone NVARCHAR(50), @Cargo NVARCHAR(50), @ImagemUrl NVARCHAR(400), @FuncionarioID INT OUTPUT
AS BEGIN
INSERT INTO Funcionarios (Nome, Email, Endereco, Telefone, Cargo, ImagemUrl)
VALUES (@Nome, @Email, @Endereco, @Telefone, @Cargo, @ImagemUrl);
SET @FuncionarioID = SCOPE_IDENTITY();
END
GO
CREATE PROCEDURE sp_Funcionarios_Atualizar @FuncionarioID INT, @Nome NVARCHAR(100), @Email NVARCHAR(100),
@Endereco NVARCHAR(200), @Telefone NVARCHAR(50), @Cargo NVARCHAR(50), @ImagemUrl NVARCHAR(400)
AS BEGIN
UPDATE Funcionarios SET Nome = @Nome, Email = @Email, Endereco = @Endereco, Telefone = @Telefone,
Cargo = @Cargo, ImagemUrl = @ImagemUrl WHERE FuncionarioID = @FuncionarioID;
END
GO
