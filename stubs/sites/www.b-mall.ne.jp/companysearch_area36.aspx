<tr id="ctl04_TodouhukenRow"><td><strong>“¿“‡Œ§</strong><ul></ul></td></tr>
