-- Stock of one store per barcode, kept in GalritecInventoryControl; rows whose stock changed get ChangedDate = @Baseline.
CREATE PROCEDURE dbo.GalritecInventoryUpdate
    @StoreCode varchar(6),
    @Baseline datetime
AS
BEGIN
    SET NOCOUNT ON

    SELECT B.CODIGO_BARRA AS ProductBarcode,
           CONVERT(int, ISNULL(CASE B.TAMANHO
                WHEN 1 THEN E.ES1
                WHEN 2 THEN E.ES2
                WHEN 3 THEN E.ES3
                WHEN 4 THEN E.ES4
                WHEN 5 THEN E.ES5
                WHEN 6 THEN E.ES6
                WHEN 7 THEN E.ES7
                WHEN 8 THEN E.ES8
                WHEN 9 THEN E.ES9
                WHEN 10 THEN E.ES10
                WHEN 11 THEN E.ES11
                WHEN 12 THEN E.ES12
                WHEN 13 THEN E.ES13
                WHEN 14 THEN E.ES14
                WHEN 15 THEN E.ES15
                WHEN 16 THEN E.ES16
                WHEN 17 THEN E.ES17
                WHEN 18 THEN E.ES18
                WHEN 19 THEN E.ES19
                WHEN 20 THEN E.ES20
                WHEN 21 THEN E.ES21
                WHEN 22 THEN E.ES22
                WHEN 23 THEN E.ES23
                WHEN 24 THEN E.ES24
                WHEN 25 THEN E.ES25
                WHEN 26 THEN E.ES26
                WHEN 27 THEN E.ES27
                WHEN 28 THEN E.ES28
                WHEN 29 THEN E.ES29
                WHEN 30 THEN E.ES30
                WHEN 31 THEN E.ES31
                WHEN 32 THEN E.ES32
                WHEN 33 THEN E.ES33
                WHEN 34 THEN E.ES34
                WHEN 35 THEN E.ES35
                WHEN 36 THEN E.ES36
                WHEN 37 THEN E.ES37
                WHEN 38 THEN E.ES38
                WHEN 39 THEN E.ES39
                WHEN 40 THEN E.ES40
                WHEN 41 THEN E.ES41
                WHEN 42 THEN E.ES42
                WHEN 43 THEN E.ES43
                WHEN 44 THEN E.ES44
                WHEN 45 THEN E.ES45
                WHEN 46 THEN E.ES46
                WHEN 47 THEN E.ES47
                WHEN 48 THEN E.ES48
           END, 0)) AS Inventory
      INTO #Inventory
      FROM ESTOQUE_PRODUTOS E
     INNER JOIN LOJAS_VAREJO L ON L.FILIAL = E.FILIAL
     INNER JOIN PRODUTOS_BARRA B ON B.PRODUTO = E.PRODUTO AND B.COR_PRODUTO = E.COR_PRODUTO
     WHERE L.CODIGO_FILIAL = @StoreCode

    UPDATE C
       SET C.Inventory = I.Inventory,
           C.ChangedDate = @Baseline
      FROM GalritecInventoryControl C
     INNER JOIN #Inventory I ON I.ProductBarcode = C.ProductBarcode
     WHERE C.StoreCode = @StoreCode
       AND C.Inventory <> I.Inventory

    INSERT INTO GalritecInventoryControl (StoreCode, ProductBarcode, Inventory, ChangedDate)
    SELECT @StoreCode, I.ProductBarcode, I.Inventory, @Baseline
      FROM #Inventory I
     WHERE NOT EXISTS (SELECT 1 FROM GalritecInventoryControl C WHERE C.StoreCode = @StoreCode AND C.ProductBarcode = I.ProductBarcode)
END
