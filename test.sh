#!/bin/bash
cd "$(dirname "$0")"
setsid ./start.sh > /tmp/crudwebservice.log 2>&1 &
trap "kill -- -$!" EXIT
url=http://127.0.0.1:8080/FuncionariosService.asmx
for i in $(seq 300); do curl -sf "$url?wsdl" > /dev/null && break; sleep 1; done
pass=0 fail=0
call() {
    r=$(curl -s -H 'Content-Type: text/xml' -H "SOAPAction: \"http://tempuri.org/$1\"" --data "<Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body><$1 xmlns=\"http://tempuri.org/\">$2</$1></Body></Envelope>" $url)
    if grep -q "$3" <<< "$r"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1 $2: $r"; fi
}
f() { echo "<FuncionarioID>$1</FuncionarioID><Nome>$2</Nome><Email>$2@x</Email><Telefone>55</Telefone><Endereco>Rua $2</Endereco><Cargo>$3</Cargo><ImagemUrl>$2.png</ImagemUrl>"; }
call Inserir "<ofunci>$(f 0 Ana Dev)</ofunci>" '<InserirResult>1<'
call Inserir "<ofunci>$(f 0 Bia QA)</ofunci>" '<InserirResult>2<'
call GetAll '' "$(f 1 Ana Dev)</Funcionario><Funcionario>$(f 2 Bia QA)</Funcionario></GetAllResult>"
call Update "<ofunci>$(f 1 Ana Chefe)</ofunci>" '<UpdateResult>true<'
call GetAll '' "$(f 1 Ana Chefe)"
call Update "<ofunci>$(f 9 Eva QA)</ofunci>" '<UpdateResult>false<'
call Delete '<funciID>2</funciID>' '<DeleteResult>true<'
call Delete '<funciID>2</funciID>' '<DeleteResult>false<'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
